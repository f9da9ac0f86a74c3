/*
 * Starts the application. Main registers UniWebsiteFeatures with FeatureSet before StartUp runs,
 * and the FeaturesInitialize override loads settings from the run arguments before the
 * customization hooks are attached.
 */
using System;
using ZalmeLin.LogicManagement;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Settings;

namespace UniWebsite
{
	public class UniWebsiteEntryPoint : EntryPoint
	{
		protected override void FeaturesInitialize(string[] args)
		{
			SettingsUtils.ApplicationSettings.InitializeByRunArgs(args);
			UniWebsiteCustomizationManager.Instance.ApplyUniWebsiteFeatures();
		}

		[STAThread]
		public static void Main(string[] args)
		{
			UniWebsiteFeatures features = new UniWebsiteFeatures();
			FeatureSet.Initialize(features);

			UniWebsiteEntryPoint entryPoint = new UniWebsiteEntryPoint();
			entryPoint.StartUp(args);
		}

	}
}
