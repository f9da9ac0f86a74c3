/*
 * Lets the application serve files and localized strings embedded in its own assembly in place of
 * the framework defaults. The constructor records every manifest resource name of the assembly as
 * a lookup key. ApplyUniWebsiteFeatures then subscribes two handlers to framework resolution
 * events. Each handler answers from this assembly only when a matching embedded resource exists,
 * or when the request targets the framework's own assembly.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;

namespace UniWebsite
{
	public class UniWebsiteCustomizationManager
	{
		public static UniWebsiteCustomizationManager Instance
		{
			get
			{
				if (singletonInstance == null)
				{
					singletonInstance = new UniWebsiteCustomizationManager();
				}
				return singletonInstance;
			}
		}

		private static UniWebsiteCustomizationManager singletonInstance = null;

		#region Constructors
		public UniWebsiteCustomizationManager()
		{
			// Only the keys matter here: the SortedList works as a set, so the file handler can
			// test a name without opening any stream.
			String[] resourceNames = this.GetType().Assembly.GetManifestResourceNames();
			foreach (String resourceName in resourceNames)
			{
				sortedList.Add(resourceName, String.Empty);
			}
		}
		#endregion


		#region Public Methods
		public void ApplyUniWebsiteFeatures()
		{
			// Guards against subscribing the handlers a second time, which would make this
			// instance handle each resolution event twice.
			if (featuresApplied)
			{
				return;
			}

			featuresApplied = true;

			FileUtils.ResolveAttachedFileStream += new ResolveAttachedFileStreamEventHandler(FileUtils_ResolveAttachedFileStream);
			ZalmeLin.Framework.ResourceMgr.ResolveResourceManager += new ZalmeLin.Framework.ResolveResourceManagerEventHandler(ResourceMgr_ResolveResourceManager);
		}
		#endregion


		#region Private Methods
		private void FileUtils_ResolveAttachedFileStream(object sender, ResolveAttachedFileStreamEventArgs e)
		{
			// Example: a FileName of "C:\data\logo.gif" gives
			// "UniWebsite.UniWebsiteCustomization.logo.gif". The directory is dropped, so only the
			// bare file name decides the match.
			String fileNameWithoutExtension = Path.GetFileNameWithoutExtension(e.FileName);
			String fileNameExtension = Path.GetExtension(e.FileName);
			String uniWebsiteCustomizationResourceName = String.Format("UniWebsite.UniWebsiteCustomization.{0}{1}", fileNameWithoutExtension, fileNameExtension);

			// When no embedded resource matches, e.Stream is left as it was.
			if (sortedList.Contains(uniWebsiteCustomizationResourceName))
			{
				e.Stream = this.GetType().Assembly.GetManifestResourceStream(uniWebsiteCustomizationResourceName);
			}

			return;
		}

		private void ResourceMgr_ResolveResourceManager(object sender, ZalmeLin.Framework.ResolveResourceManagerEventArgs e)
		{
			// Only the string table of the framework assembly that defines FileUtils is
			// redirected; requests for other assemblies keep whatever manager they already had.
			if (e.Assembly == typeof(ZalmeLin.Framework.CommonUtils.Files.FileUtils).Assembly)
			{
				e.ResourceManager = new System.Resources.ResourceManager("UniWebsite.UniWebsiteCustomization.ZalmeLin.Framework.Strings", this.GetType().Assembly);
			}
		}
		#endregion


		#region Private Fields
		private bool featuresApplied = false;
		private SortedList sortedList = new SortedList();
		#endregion
	}
}
