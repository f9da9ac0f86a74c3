/*
 * Declares a task that adds and removes media files and exposes its editor data.
 */
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaEditorTask : ITask{
		bool AddMediaFile();
		MediaEditorData MediaEditorData {get;}
		void RemoveMediaFile();
	}
}
