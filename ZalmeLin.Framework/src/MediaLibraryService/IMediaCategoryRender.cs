/*
 * Declares a category renderer that is reset or moved to a category by id or media usage, exposing
 * that category's id, name and icon.
 */
using System.Drawing;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaCategoryRender{
		void Reset();
		bool MoveTo(string categoryId);
		bool MoveTo(IMediaUsage mediaUsage);

		string Id {get;}
		string Name {get;}
		Image	Icon {get;}
	}
}
