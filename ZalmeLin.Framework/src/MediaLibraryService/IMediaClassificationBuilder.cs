/*
 * Declares a builder with Reset, Add for files, GetResult returning categories, and a renderer per
 * usage.
 */
namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaClassificationBuilder {
		void Reset();
		void Add(IMediaFile file);
		MediaCategoryCollection GetResult();		

		IMediaCategoryRender GetRenderFor(IMediaUsage mediaUsage);
	}
}
