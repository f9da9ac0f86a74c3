using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Integration.Ftp;
using ZalmeLin.Integration.Ftp.Ftp;

namespace ZalmeLin.Integration.Operations
{
	/// <summary>
	/// Sends the prepared files to the website's FTP server, after comparing the local journal with
	/// the one the server holds from the last publishing.
	/// </summary>
	public class PublishFilesByFtpOperation : AbstractUploadOperation
	{
		private FtpFileSynchronizer synchronizer = null;

		public PublishFilesByFtpOperation(IUploadOperationManager manager, string title, string message, double weight)
			: base(manager, title, message, weight)
		{
		}

		public override void CheckConditions()
		{
			((FtpConnectionSettings)PropertyBag["FtpConnectionSettings"]).Validate();
		}

		protected override void PerformOperation()
		{
			FtpConnectionSettings settings = (FtpConnectionSettings)PropertyBag["FtpConnectionSettings"];
			// a product without its own FTP settings dialog shows the passive mode in the connection settings
			bool passive = FeatureSet.Features.HashInheritedFtpSettingsDialog ? settings.Passive : SettingsUtils.UserSettings.GetConnectionSettings().FtpSettings.FtpPassiveMode;
			synchronizer = new FtpFileSynchronizer(settings.Server, settings.UserName, settings.Password, settings.Port, passive, settings.Timeout, settings.FTPRoot);
			synchronizer.SetConnector((IInternetConnector)PropertyBag["IInternetConnector"]);
			synchronizer.Initialiaze();
			synchronizer.ForceUpload = (bool)PropertyBag["ForceUpload"];
			synchronizer.FilesToFTP = (LocalFtpFileDataCollection)PropertyBag["FilesToFTP"];
			synchronizer.LocalJournalFile = (XmlDocument)PropertyBag["LocalJournalFile"];
			synchronizer.Synchronized += new SynchronizedEventHandler(synchronizer_Synchronized);
			if (!IsStopped)
			{
				synchronizer.Start();
			}
		}

		public override void Stop()
		{
			base.Stop();
			if (synchronizer != null)
			{
				synchronizer.Cancel();
			}
		}

		private void synchronizer_Synchronized(object sender, SynchronizeEventArgs args)
		{
			NotifyProgress(args.Message, args.Progress);
		}
	}
}
