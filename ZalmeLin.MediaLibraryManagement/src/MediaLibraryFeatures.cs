/*
 * Entry point the feature set uses for media libraries. It loads or creates libraries over a base
 * folder through a data source of kind UnpackedMediaLibraryDataSource2, and it hands out editor
 * and selector tasks and location objects. On Initialize it registers media hyperlink handling
 * with the HTML features.
 */
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement.Locations;
using ZalmeLin.MediaLibraryManagement.MediaEditor;
using ZalmeLin.MediaLibraryManagement.MediaHyperlinkSelector;
using ZalmeLin.MediaLibraryManagement.MediaLibraryUsageSelector;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaLibraryFeatures : IMediaLibraryFeatures
	{
		private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(MediaLibraryFeatures));

		public MediaLibraryFeatures()
		{}
		
		#region IMediaLibraryFeatures Members

		public IMediaLibrary LoadMediaLibrary(string baseFolder)
		{
			MediaLibrary mediaLibrary = new MediaLibrary();
			mediaLibrary.DataSource = FeatureSet.Features.DataSourceFactory.CreateDataSource("UnpackedMediaLibraryDataSource2", baseFolder);
			mediaLibrary.Load();
			return mediaLibrary;
		}
		
		public IMediaLibrary CreateMediaLibrary(string baseFolder)
		{
			MediaLibrary mediaLibrary = new MediaLibrary();
			mediaLibrary.DataSource = FeatureSet.Features.DataSourceFactory.CreateDataSource("UnpackedMediaLibraryDataSource2", baseFolder);
			// A new library starts at the embedded location, and SetLocation creates its files
			// folder and saves, so the library is persisted before it is returned.
			mediaLibrary.SetLocation(new EmbededMediaLibraryLocation(mediaLibrary));
			
			return mediaLibrary;
		}

		public IMediaEditorTask CreateEditor()
		{
			return new MediaEditorTask();
		}

		public IMediaLibraryUsageSelectorTask CreateMediaLibraryUsageSelector()
		{
			return new MediaLibraryUsageSelectorTask();
		}
		
		public IMediaLibraryLocation CreateEmbededLocation(IMediaLibrary mediaLibrary)
		{
			// The argument is cast to the concrete MediaLibrary, so any other IMediaLibrary
			// implementation throws InvalidCastException.
			return new EmbededMediaLibraryLocation((MediaLibrary)mediaLibrary);
		}
		
		public IMediaLibraryLocation CreateAbsoluteLocation(string filesPath)
		{
			return new AbsoluteFolderMediaLibraryLocation(filesPath);
		}
		
		#endregion

		#region IFeatureService Members

		public void Initialize(IFeatures featuresOwner)
		{
			// Registers the media hyperlink type resolver and sets the task type used for
			// selecting media hyperlinks.
			featuresOwner.HtmlFeatures.RegistryHyperlinkTypeResolver(new MediaHyperlinkTypeResolver());
			featuresOwner.HtmlFeatures.MediaHyperlinkSelectionTaskType = typeof(MediaHyperlinkSelectorTask);
		}

		#endregion
	}
}
