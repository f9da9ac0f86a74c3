/*
 * Opens a website file with an OpenFileDialog. PerformFileOperation stops pending asynchronous
 * work and uninitializes the root task's current website. Under the shared file lock, it validates
 * and restores the file with WebsiteFileImporter. During the import it listens for data-source
 * patching, so a timestamped copy of the file is written before the unpacked website data source
 * is patched. The restored website is exposed through OpenedWebsite.
 */
namespace ZalmeLin.LogicManagement
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using ZalmeLin.WebsiteManagement;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.CommonUtils.Files;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.Asynchronized;
	using System.Threading;
	using NLog;
	using static ZalmeLin.Framework.FeatureSet;
	using ZalmeLin.Framework.DataSource;
	using Monitor = System.Threading.Monitor;
	using File = System.IO.File;

	public class WebsiteOpenTask : WebsiteFilesOperationTask
	{
		private Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (WebsiteOpenTask));

		private System.ComponentModel.Container components = null;
		private Website openedWebsite = null;

		public WebsiteOpenTask(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public WebsiteOpenTask()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		protected override FileDialog CreateFileDialog()
		{
			FileDialog dlg = new OpenFileDialog();

			return dlg;
		}

		private void InitializeComponent()
		{
			this.TaskTitle = "Open Website";
		}
		#endregion

		protected override bool PerformFileOperation()
		{
			// Background work and the current website are torn down before the import starts, so
			// the previous website is already gone if validation or restore fails.
			AsynchronizedManager.BreakAll();
			((ZalmeLinTask) Context.RootTask).UnInitializeCurrentWebsite();

			// The same lock object guards the save task's export.
			lock(FileUtils.FileOperationsLockObject)
			{
				// The handler is attached only for this import; the finally block detaches it even
				// on exceptions, because removing a new delegate for the same target and method
				// removes the one added.
				Features.DataSourceFactory.BeforePatchDataSource += new DataSourcePatchEventHandler(DataSourceFactory_BeforePatchDataSource);

				try
				{
					WebsiteFileImporter importer = new WebsiteFileImporter(FileName);
					// Validation runs before Restore; any exception from either propagates out of
					// the task.
					importer.Validate();
					openedWebsite = importer.Restore();
					// A null result makes the base task cancel.
					if (openedWebsite == null)
					{
						return false;
					}
				}
				finally
				{
					Features.DataSourceFactory.BeforePatchDataSource -= new DataSourcePatchEventHandler(DataSourceFactory_BeforePatchDataSource);
				}
			}

			OpenedWebsite.ZippedWebsiteFile = FileName;

			return true;
		}

		public Website OpenedWebsite
		{
			get
			{
				return openedWebsite;
			}
		}

		private void DataSourceFactory_BeforePatchDataSource(object sender, DataSourcePatchEventArgs e)
		{
			// Only data sources with this schema id cause a backup.
			if (e.DataSource.SchemaId == "UnpackedUniWebsiteDataSource")
			{
				// Built from FileName without its extension, then _backup_, the local time to the
				// minute, then the original extension; shop.uws becomes shop_backup_ followed by
				// the timestamp and .uws.
				string backupFileName = string.Format("{0}_backup_{1}{2}",
					FileUtils.RemoveExtension(FileName),
					DateTime.Now.ToString("yyyy-MM-dd_HH-mm"),
					Path.GetExtension(FileName));

				Logger.Info("Creating backup {0} for {1}", FileName, backupFileName);

				// Overwrite is on, so a second open of the same file within the same minute
				// replaces the earlier backup.
				File.Copy(FileName, backupFileName, true);
			}
		}
	}
}
