/*
 * Declares the media library feature service. It loads or creates a library from a base folder,
 * creates the editor and usage selector tasks, and builds embedded or absolute library locations.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Features;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaLibraryFeatures : IFeatureService{
		IMediaLibrary LoadMediaLibrary(string baseFolder);
		IMediaLibrary CreateMediaLibrary(string baseFolder);
        IMediaEditorTask CreateEditor();
		IMediaLibraryUsageSelectorTask CreateMediaLibraryUsageSelector();
		IMediaLibraryLocation CreateEmbededLocation(IMediaLibrary mediaLibrary);
		IMediaLibraryLocation CreateAbsoluteLocation(string filesPath);
	}
}
