/*
 * Saves the active website to a path chosen in a SaveFileDialog. PerformFileOperation stops
 * asynchronous work, then exports with WebsiteFileExporter under the file lock it shares with the
 * open task. After that it points the website's ZippedWebsiteFile at the new path.
 */
namespace ZalmeLin.LogicManagement
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZalmeLin.WebsiteManagement;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.CommonUtils.Files;
	using ZalmeLin.Framework.Asynchronized;
	using Monitor = System.Threading.Monitor;
	using Website = ZalmeLin.WebsiteManagement.Website;

	public class WebsiteSaveAsTask : WebsiteFilesOperationTask
	{
		private System.ComponentModel.Container components = null;

		public WebsiteSaveAsTask(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public WebsiteSaveAsTask()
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
		private void InitializeComponent()
		{
			this.TaskTitle = "Save Website";
		}
		#endregion

		protected override FileDialog CreateFileDialog()
		{
			FileDialog dlg = new SaveFileDialog();

			return dlg;
		}

		protected override bool PerformFileOperation()
		{
			// The active website is taken before asynchronous work is stopped.
			Website website = WebsiteManager.Instance.ActiveWebsite;

			AsynchronizedManager.BreakAll();

			lock(FileUtils.FileOperationsLockObject)
			{
				WebsiteFileExporter exporter = new WebsiteFileExporter();
				exporter.Store(website, FileName);
			}

			// Reached only if Store does not throw, so a failed export leaves the website's file
			// path unchanged.
			website.ZippedWebsiteFile = FileName;

			// Always reports success; failures arrive only as exceptions.
			return true;
		}
	}
}
