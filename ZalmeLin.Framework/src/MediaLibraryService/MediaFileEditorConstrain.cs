/*
 * Declares an empty type that has only a default constructor.
 */
namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaFileEditorConstrain
	{
		public MediaFileEditorConstrain()
		{
		}
	}
}
