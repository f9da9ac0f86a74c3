using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.MediaLibraryService
{
	/// <summary>
	/// Task that edits the media model of one media file; a media format creates it.
	/// </summary>
	public interface IMediaModelEditorTask : ITask
	{
	}
}
