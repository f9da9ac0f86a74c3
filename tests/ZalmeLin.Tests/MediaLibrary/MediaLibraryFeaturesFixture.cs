using System;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.Tests.WebsiteManagement;

namespace ZalmeLin.Tests.MediaLibrary
{
	/// <summary>
	/// The features the media library asks the program for, set up as the program's Initialize does.
	/// </summary>
	public class MediaLibraryTestFeatures
	{
		public static MediaLibraryFeatures Install()
		{
			WebsiteTestFeatures features = new WebsiteTestFeatures();
			FeatureSet.Initialize(features);
			return (MediaLibraryFeatures)features.MediaLibraryFeatures;
		}

		/// <summary>
		/// A new empty folder for one website's media library.
		/// </summary>
		public static string NewWebsiteFolder()
		{
			string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "zl-media-tests"), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}
	}

	/// <summary>
	/// A page or product that uses media of the library.
	/// </summary>
	public class TestMediaOwner : IMediaOwner
	{
		private string id;
		private IMediaLibrary library;

		public TestMediaOwner(string id, IMediaLibrary library)
		{
			this.id = id;
			this.library = library;
		}

		public string MediaOwnerId { get { return id; } }
		public IMediaLibrary MediaLibrary { get { return library; } }
		public MediaUsageIdCollection AliveMediaUsageIds { get { return new MediaUsageIdCollection(); } }
		public void RemoveDeadUsages() { }
	}
}
