/*
 * Declares a media format that creates models and editors, with an id and a file dialog filter.
 */
namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaFormat{
		IMediaModel CreateMediaModel();
		IMediaModelEditorTask CreateEditor();

		string Id {get;}
		string FileDialogFilter {get;}
	}
}
