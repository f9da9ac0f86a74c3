/*
 * Shows the online template gallery in an embedded browser and installs the templates the user
 * picks from it. When the page opens a new window whose URL carries name, version and schema keys,
 * that window is cancelled and a background thread runs DownloadProc. The thread checks the
 * template against the installed ones, downloads it to a temp file, then validates and registers
 * it. Progress events are re-posted to the UI thread, and currentTask and httpRequest are shared
 * so Cancel can stop and join the thread. BindControls must run first, because it creates the
 * internet connector that LoadOnLineGalleryPage requires.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils;

using ZalmeLin.TemplateManagement.Exceptions;

using mshtml;

namespace ZalmeLin.TemplateManagement.ViewOnlineGallery
{
	/// <summary>
	/// Summary description for ViewOnlineGalleryPart.
	/// </summary>
	public class ViewOnlineGalleryPart : UiPart
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label	lblDownloadedFile;
		private Janus.Windows.EditControls.UIProgressBar uiProgressBar1;
		private AxSHDocVw.AxWebBrowser axWebBrowser;
		/// <summary>
		/// The page LoadOnLineGalleryPage opens. BindControls resets it to the default, and
		/// NavigateComplete2 updates it to any page under the default URL prefix.
		/// </summary>
		private string onLineGalleryListUrl;

		/// <summary>
		/// Written on the UI thread before the download thread starts, then read by DownloadProc
		/// and GetPredictedTemplateProxyDescriptor.
		/// </summary>
		string downloadUrl;

		public override FormWindowState WindowState { get { return FormWindowState.Maximized; } }
		public override Size MininumSize { get { return new Size(600,600); } }

		readonly private string DefaultOnLineGalleryListUrl = "http://gallery.example/service/servlet/MainServlet?xaction=zalmelin.TemplateGallery";
		/// <summary>
		/// These keys locate the template name, version and schema values inside a download URL.
		/// </summary>
		private readonly string UrlKeyTemplateName = "name=";
		private readonly string UrlKeyTemplateVersion = "version=";
		private readonly string UrlKeySchemaDescription = "schema=";
		
		/// <summary>
		/// Splits the schema value into schema name and version; for example, "Main-2.0" gives name
		/// "Main" and version "2.0".
		/// </summary>
		readonly private char UrlSchemaInoSeparator = '-';

		/// <summary>
		/// Non-null while a download thread runs; NewWindow3 starts no second download while it is
		/// set, and both DownloadProc's finally block and Cancel clear it.
		/// </summary>
		private Thread currentTask = null;
		
		protected Janus.Windows.EditControls.UIButton btnCancel;

		/// <summary>
		/// Holds the active request so the UI thread can set IsCancel on it; it is null before the
		/// request is created and after the thread ends.
		/// </summary>
		private HttpRequestEx httpRequest = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created in BindControls, checked before each page load, and disposed when the part is
		/// unloaded or disposed.
		/// </summary>
		private IInternetConnector internetConnector = null;

		
		#region Initialization

		public ViewOnlineGalleryPart()
		{
			InitializeComponent();
		}

		private void ClearBrowserPage()
		{
			// Document is null before the first navigation, so clearing runs only once a page
			// exists.
			if(axWebBrowser!=null && axWebBrowser.Document!=null)
			{
				((mshtml.HTMLDocumentClass) axWebBrowser.Document).clear();
				((mshtml.HTMLDocumentClass) axWebBrowser.Document).close();
				((mshtml.HTMLDocumentClass) axWebBrowser.Document).body.innerHTML = "";
			}
		}

		private void LoadOnLineGalleryPage()
		{
			// A missing connector and a connection that is not Alive both raise the same
			// InfoException, and in either case no navigation starts.
			if(internetConnector == null)
				throw new InfoException(Task.ResourceCollection.RequireString("#viewonlinegallery_notaccessed"));

			if(internetConnector.GetConnectionStatus() != InternetConnectionStatus.Alive)
				throw new InfoException(Task.ResourceCollection.RequireString("#viewonlinegallery_notaccessed"));

			ClearBrowserPage();

			// This method runs again after downloads, cancels and error retries, so each handler
			// is removed before being added, which keeps exactly one subscription per event.
			axWebBrowser.NavigateComplete2 -= new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(axWebBrowser_NavigateComplete2);
			axWebBrowser.NavigateError -= new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(axWebBrowser_NavigateError);
			axWebBrowser.NewWindow3 -= new AxSHDocVw.DWebBrowserEvents2_NewWindow3EventHandler(axWebBrowser_NewWindow3);

			axWebBrowser.NavigateError += new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(axWebBrowser_NavigateError);
			axWebBrowser.NewWindow3 += new AxSHDocVw.DWebBrowserEvents2_NewWindow3EventHandler(axWebBrowser_NewWindow3);
			axWebBrowser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(axWebBrowser_NavigateComplete2);

			// Navigate2 takes every argument by ref as object, so locals are needed; only the URL
			// carries a value.
			object urlObject = this.onLineGalleryListUrl;
			object flags = null;
			object targetFrameName = String.Empty;
			object postData = null;
			object headers = String.Empty;

			axWebBrowser.Navigate2(
				ref urlObject, 
				ref flags, 
				ref targetFrameName, 
				ref postData, 
				ref headers);

			// Hides the progress row and restores the default cursor and the Done button.
			SetVisibleStateForDownloadInfo(false);
		}

		protected override void UnloadFromPlace()
		{
			if(internetConnector!=null) internetConnector.Dispose();
			base.UnloadFromPlace();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				if( internetConnector != null )
					internetConnector.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewOnlineGalleryPart));
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.uiProgressBar1 = new Janus.Windows.EditControls.UIProgressBar();
			this.lblDownloadedFile = new System.Windows.Forms.Label();
			this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.uiProgressBar1);
			this.panel2.Controls.Add(this.lblDownloadedFile);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 560);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(856, 64);
			this.panel2.TabIndex = 27;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel.Location = new System.Drawing.Point(768, 24);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(80, 25);
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.GlassTop;
			this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.GlassTop;
			this.btnCancel.TabIndex = 36;
			this.btnCancel.Text = "Done";
			this.btnCancel.UseThemes = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// uiProgressBar1
			// 
			this.uiProgressBar1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.uiProgressBar1.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.uiProgressBar1.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.uiProgressBar1.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.uiProgressBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uiProgressBar1.Location = new System.Drawing.Point(16, 32);
			this.uiProgressBar1.Name = "uiProgressBar1";
			this.uiProgressBar1.ProgressFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(111)), ((System.Byte)(148)), ((System.Byte)(180)));
			this.uiProgressBar1.ProgressFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.uiProgressBar1.ShowPercentage = true;
			this.uiProgressBar1.Size = new System.Drawing.Size(624, 24);
			this.uiProgressBar1.TabIndex = 35;
			this.uiProgressBar1.Text = "uiProgressBar1";
			this.uiProgressBar1.UseThemes = false;
			this.uiProgressBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// lblDownloadedFile
			// 
			this.lblDownloadedFile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblDownloadedFile.Location = new System.Drawing.Point(16, 8);
			this.lblDownloadedFile.Name = "lblDownloadedFile";
			this.lblDownloadedFile.Size = new System.Drawing.Size(624, 16);
			this.lblDownloadedFile.TabIndex = 2;
			// 
			// axWebBrowser
			// 
			this.axWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser.Enabled = true;
			this.axWebBrowser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.axWebBrowser.Location = new System.Drawing.Point(0, 0);
			this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
			this.axWebBrowser.Size = new System.Drawing.Size(856, 560);
			this.axWebBrowser.TabIndex = 28;
			this.axWebBrowser.BackColor = Color.White;
			// 
			// ViewOnlineGalleryPart
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.axWebBrowser);
			this.Controls.Add(this.panel2);
			this.Name = "ViewOnlineGalleryPart";
			this.Size = new System.Drawing.Size(856, 624);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Control event handlers
		protected override void BindControls()
		{
			base.BindControls();
			// Each bind starts from the default gallery page, not from a page reached in an
			// earlier session.
			onLineGalleryListUrl = DefaultOnLineGalleryListUrl;
			internetConnector = InternetConnectionUtils.CreateInternetConnector();
			LoadOnLineGalleryPage();
		}

		/// <summary>
		/// Builds a descriptor from the download URL alone, before anything is downloaded. Any
		/// check that fails is logged and rethrown as a ValidationException that wraps the original
		/// exception.
		/// </summary>
		private ITemplateFileDescriptor GetPredictedTemplateProxyDescriptor(string URL)
		{
			TemplateFileDescriptor res=null;

			string schemaDescription = String.Empty;

			res = new TemplateFileDescriptor();

			try
			{
				// Rejects URLs on a different host from the default gallery URL.
				if(new Uri(URL).Host != new Uri(DefaultOnLineGalleryListUrl).Host)
					throw new Exception(string.Format("Template url {0} is not on the gallery's host", URL));
				schemaDescription = StringUtils.GetURLValueByKey(URL, UrlKeySchemaDescription);

				string storageShortName = StringUtils.GetURLValueByKey(URL, UrlKeyTemplateName);
				// The name value must be a bare file name, so values containing a directory part,
				// or equal to "." or "..", are rejected.
				if(storageShortName != Path.GetFileName(storageShortName) || storageShortName == "." || storageShortName == "..")
					throw new Exception(string.Format("Invalid template file name {0}", storageShortName));

				res.StorageShortName = storageShortName;
				res.TemplateName = Path.GetFileNameWithoutExtension(res.StorageShortName);

				res.TemplateVersion = StringUtils.GetURLValueByKey(URL, UrlKeyTemplateVersion);

				// A schema value of "1.1" maps to the default schema name with version 1.1, and a
				// two-part value such as "A-2" gives name A and version 2. Any other value leaves
				// both schema fields unset.
				string[] templInfo = schemaDescription.Split(UrlSchemaInoSeparator);
				if(schemaDescription=="1.1")
				{
					res.TemplateSchemaName = TemplateManager.TemplateSchemaNameDefault;
					res.TemplateSchemaVersion = schemaDescription;
				}
				else if(templInfo.Length==2)
				{
					res.TemplateSchemaName = templInfo[0];
					res.TemplateSchemaVersion = templInfo[1];
				}
				if(!TemplateManager.GetInstance().IsValide(res))
					throw new Exception(string.Format("Invalid template proxy {0}", res));
			}
			catch(Exception ex)
			{
				Logger.WarnException(string.Format("GetPredictedTemplateProxyDescriptor. Can't processed url {0}", URL), ex);
				throw new ValidationException(ResourceMgr.GetRS(GetType(), "#templateswitcher_canntswitch"), ex);
			}
			return res;
		}

		/// <summary>
		/// Runs on the download thread. If the template is not installed, it downloads without
		/// asking. A newer template downloads, an older one shows an OK notice, an equal one asks
		/// Yes/No, and an invalid one shows an OK notice.
		/// </summary>
		protected void DownloadProc()
		{
			ITemplateFileDescriptor predictedTemplateDescriptor = null;
			ITemplateFileDescriptor existingTemplateDescriptor = null;

			string temporaryFileName = String.Empty;
			string messageCode = String.Empty;

			MessageBoxButtons buttons = MessageBoxButtons.OK;
			try
			{
				// GetTempFileName creates an empty file; the finally block deletes it whether the
				// download succeeds, fails or is cancelled.
				temporaryFileName = Path.GetTempFileName();
				predictedTemplateDescriptor =  GetPredictedTemplateProxyDescriptor(this.downloadUrl);

				TemplateCollection coll = TemplateManager.GetInstance().Templates;

				// A null result means no template with this name is installed, which skips the
				// version check.
				existingTemplateDescriptor = (ITemplateFileDescriptor)coll.FindTemplate(predictedTemplateDescriptor.TemplateName);
				

				if(TemplateManager.GetInstance().IsValide(predictedTemplateDescriptor))
				{
					if(existingTemplateDescriptor != null)
					{
						#region Predicted template exists in repository, check version

						switch (predictedTemplateDescriptor.CompareTo(existingTemplateDescriptor))
						{
							case 1: 
							// predictedTemplateDescriptor is later than existing in repository
								break;
							case -1:
								// Predicted template is earlier then existing one
								messageCode = "#viewonlinegallery_alreadyhavelatest";
								break;
							case 0:
								// Template is already installed.
								messageCode = "#viewonlinegallery_uploadagain";
								buttons = MessageBoxButtons.YesNo;
								break;
						}

						#endregion
					}
				}
				else
				{
					messageCode = "#viewonlinegallery_templatenotvalid";
				}

				if(!messageCode.Equals(String.Empty))
				{
					DialogResult dr = DialogUtils.ShowModalDialogue(Task.ResourceCollection.RequireString(messageCode),
						ObjectUtils.PROGRAMMTITLE, 
						buttons , 
						MessageBoxIcon.Exclamation, 
						MessageBoxDefaultButton.Button1 ,MessageBoxOptions.DefaultDesktopOnly);
					// Yes is the only answer that continues. Returning here still runs the finally
					// block but skips the page reload at the end.
					if(dr == DialogResult.OK || dr == DialogResult.No) return;
				}	

				httpRequest = new HttpRequestEx();
				httpRequest.IsCancel = false;
				// DownloadFileBinary blocks this thread, and the handler is attached only for that
				// call.
				httpRequest.ProgressChanged += new FileSynchronizedEventHandler(httpRequest_ProgressChanged);
				httpRequest.DownloadFileBinary(temporaryFileName, downloadUrl);
				httpRequest.ProgressChanged -= new FileSynchronizedEventHandler(httpRequest_ProgressChanged);

				// A cancelled download is not installed; its partial temp file is deleted in the
				// finally block.
				if(!httpRequest.IsCancel)
				{
					InstallFileToInlineGallery(temporaryFileName, predictedTemplateDescriptor);
					DialogUtils.ShowInformation(Task.ResourceCollection.RequireString("#viewonlinegallery_dowanloadok"));
				}
			}
			catch(Exception exc)
			{
				Logger.WarnException("DownloadProc. Template download error.", exc);
				// Errors are reported through ExceptionHandler instead of escaping, so the thread
				// still reaches the cleanup and the reload.
				ExceptionHandler.HandleException(this, new TemplateDownloadException(exc ));
			}
			finally
			{
				if(File.Exists(temporaryFileName)) File.Delete(temporaryFileName);
				if(predictedTemplateDescriptor!=null)
					predictedTemplateDescriptor.Dispose();

				// Clearing these lets NewWindow3 start another download and makes a later Cancel
				// find nothing to join.
				this.httpRequest = null;
				this.currentTask = null;
			}
			// The browser control must be used on its own thread, so the reload is queued there
			// with BeginInvoke.
			this.BeginInvoke(new MethodInvoker(LoadOnLineGalleryPage));
		}

		/// <summary>
		/// Validates the downloaded file before touching the repository. It then removes any
		/// template with the same name, copies the file over the storage path and registers a
		/// descriptor read from the copied file.
		/// </summary>
		private void InstallFileToInlineGallery(string temporaryFileName,
			ITemplateFileDescriptor predictedTemplateDescriptor)
		{  
			ITemplateFileDescriptor extractedTemplateDescriptor = null;

			extractedTemplateDescriptor = new TemplateFileDescriptor(new FileInfo(temporaryFileName));

			try
			{
				// A corrupted file throws here, before any installed template is removed; the
				// finally block disposes the check descriptor either way.
				if(!TemplateManager.GetInstance().IsValidProxy(extractedTemplateDescriptor))
					throw new ValidationException(Task.ResourceCollection.RequireString("#viewonlinegallery_templatecorrupted"));
			}
			finally
			{
				extractedTemplateDescriptor.Dispose();
			}

			if(TemplateManager.GetInstance().Templates.Exists(predictedTemplateDescriptor.TemplateName))
				TemplateManager.GetInstance().RemoveTemplate(predictedTemplateDescriptor);

			File.Copy(temporaryFileName, predictedTemplateDescriptor.StorageFullName, true);

			extractedTemplateDescriptor = new TemplateFileDescriptor(new FileInfo(predictedTemplateDescriptor.StorageFullName));

			TemplateManager.GetInstance().RegisterTemplate(extractedTemplateDescriptor);
		}

		/// <summary>
		/// true shows the progress row, sets a wait cursor and turns the button into Cancel with no
		/// dialog result; false shows the Done button with an OK result.
		/// </summary>
		private void SetVisibleStateForDownloadInfo(bool state)
		{
			if(! state)
			{
				this.axWebBrowser.Cursor = Cursors.Default;
				btnCancel.DialogResult = DialogResult.OK;
				btnCancel.Text = "Done";
			}
			else
			{
				this.axWebBrowser.Cursor = Cursors.WaitCursor;
				this.uiProgressBar1.Value = 0;
				this.lblDownloadedFile.Text = String.Empty;
				btnCancel.DialogResult = DialogResult.None;
				btnCancel.Text = "Cancel";
			}

			// The chained assignment gives the progress bar and the label the same visibility.
			this.uiProgressBar1.Visible = 
				this.lblDownloadedFile.Visible = state;
		}

		private void httpRequest_ProgressChanged(object sender, FileSynchronizeEventArgs args)
		{
			// Calls from the download thread are re-posted with BeginInvoke, so the download is
			// not held up waiting for the UI.
			if(this.InvokeRequired)
			{
				// the request goes on changing the same args, so a copy is posted
				FileSynchronizeEventArgs copy = new FileSynchronizeEventArgs();
				copy.FileName = args.FileName;
				copy.State = args.State;
				copy.Progress = args.Progress;
				this.BeginInvoke(new FileSynchronizedEventHandler(httpRequest_ProgressChanged), new object[] { sender, copy });
				return;
			}

			switch(args.State)
			{
				case FileSynchronizeState.Start:
                    SetVisibleStateForDownloadInfo(true);
					// The label shows the name value taken from the file URL, passed through
					// GetDisplayUrl with a limit of 100 and an ellipsis.
					string fileName = StringUtils.GetDisplayUrl(100, StringUtils.GetURLValueByKey(args.FileName, this.UrlKeyTemplateName), "...", '"', ' ');
					this.lblDownloadedFile.Text = string.Format("File: {0}", fileName);
					break;
				case FileSynchronizeState.InProgress:
					// Progress is scaled from a fraction to a percentage; for example, 0.375
					// becomes 37.
					this.uiProgressBar1.Value = (int)(args.Progress * 100);
					break;
				case FileSynchronizeState.End:
					SetVisibleStateForDownloadInfo(false);
					break;
			}

			// Repaints at once so progress is visible while events keep arriving.
			this.uiProgressBar1.Update();
			this.Update();
		}

        /// <summary>
        /// Does nothing when no download is running. Otherwise it flags the request as cancelled if
        /// the request exists yet, then blocks the UI thread in Join until DownloadProc finishes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
		{
			Thread task = this.currentTask;
			if( task != null )
			{
				if( this.httpRequest != null)
				{
					this.httpRequest.IsCancel = true;
				}

				task.Join();
				this.currentTask = null;

				SetVisibleStateForDownloadInfo(false);
				LoadOnLineGalleryPage();
			}
		}

		private void axWebBrowser_NewWindow3(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow3Event e)
		{
			string url = e.bstrUrl.ToString();
			// Suppress the new window
            if (url.IndexOf("&name=") > 0 &&
                url.IndexOf("&version=") > 0 &&
                url.IndexOf("&schema=") > 0 )
            {  
                e.cancel = true;

                // While a download is running, a further click is cancelled without any message.
                if (currentTask == null)
                {
                    if (SecurityUtils.CanWriteToTemplateFolder)
                    {

                        // Set before Start so the new thread reads this URL.
                        this.downloadUrl = e.bstrUrl.ToString();

                        currentTask = new Thread(new ThreadStart(DownloadProc));
                        currentTask.Name = GetType().Name;
                        currentTask.Start();
                    }
                    else
                    {
                        string messageTxt = "#templatemanager_installtemplatefail_permissions";
                        object[] args = new object[] { };
                        DialogUtils.ShowInformation(messageTxt, args);
                    }
                }
            }
		}

		/// <summary>
		/// Clears the failed page and asks whether to retry. Any answer but Yes cancels the whole
		/// task, and Yes reloads the page.
		/// </summary>
		private void axWebBrowser_NavigateError(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
		{
			ClearBrowserPage();

			if(DialogUtils.ShowYesNoDialog(Task.ResourceCollection.RequireString("#viewonlinegallery_tryrepeat")) != DialogResult.Yes)
			{
				Task.Cancel();
				return;
			}

			LoadOnLineGalleryPage();
		}

		/// <summary>
		/// Detaches the error and new-window handlers, so no retry prompt or download starts after
		/// unbinding.
		/// </summary>
		protected override void UnBindControls()
		{
			axWebBrowser.NavigateError -= new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(axWebBrowser_NavigateError);
			axWebBrowser.NewWindow3 -= new AxSHDocVw.DWebBrowserEvents2_NewWindow3EventHandler(axWebBrowser_NewWindow3);
		}

		#endregion

		private void axWebBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			string url = e.uRL.ToString();
			// Only URLs that begin with the default gallery URL are remembered, so later reloads
			// return to the last gallery page rather than some other site.
			if (url.IndexOf(DefaultOnLineGalleryListUrl) == 0)
			{
                onLineGalleryListUrl = e.uRL.ToString();
			}
		}

		#region Trace
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ViewOnlineGalleryPart));
		#endregion
	}

}
