/*
 * Shows the registration website in an embedded browser and captures the final page's HTML as the
 * license document. The constructor builds the start URL, appending the key when one is given, and
 * navigates there. Before each later navigation, the handler checks whether the page being left is
 * the final wizard step; if it is, the handler stores that page's markup and closes the form with
 * OK. Closing any other way asks the user to confirm. A confirmed close ends the browser session
 * and tries one last capture.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;

using System.Resources;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.NetworkSupport;

using NLog;

namespace ZalmeLin.Registration 
{
	public class HtmlRegistrationForm : BaseForm
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(HtmlRegistrationForm));

		/// <summary>
		/// The app setting RegistrationSiteUrl overrides the built-in start address when it is
		/// present.
		/// </summary>
		private static readonly string RegistrationSiteUrl = System.Configuration.ConfigurationManager.AppSettings["RegistrationSiteUrl"] ?? "http://www.soldebex.com/service/servlet/MainServlet?xaction=zalmelin.UniWebsiteRegistration&commenrce=true";

		private const int InternetOptionEndBrowserSession = 42;

		private string licenseDocument;

		private System.Windows.Forms.Panel pnlBottom;
		private Janus.Windows.EditControls.UIButton btnClose;
		private System.Windows.Forms.Panel panel1;
		private AxSHDocVw.AxWebBrowser axWebBrowser;

		private string openingurl = string.Empty;
		private System.ComponentModel.Container components = null;

		public HtmlRegistrationForm()
			: this(string.Empty)
		{
		}
		public HtmlRegistrationForm(string licenceKey)
		{
			InitializeComponent();

			string url = RegistrationSiteUrl;
			if(!StringUtils.IsEmpty(licenceKey))
			{
				// The key is URL-encoded so spaces or ampersands cannot break the query string;
				// for example, key "A B" adds "&key_string=A+B".
				url += string.Format("&{0}={1}", "key_string", System.Web.HttpUtility.UrlEncode(licenceKey));
			}
			Logger.Info("Navigate {0}", url);
			Navigate(url);
		
		}

		private void Navigate(string url)
		{
			object oUrl = url;
			object oFlags = null;
			object oTargetFrameName = string.Empty;
			object oPostData= null;
			object oHeaders =string.Empty;

			Logger.Info("Navigate {0}", url);
			// Navigate2 takes each argument by reference as an object, so the values are boxed
			// into locals first.
			axWebBrowser.Navigate2(ref oUrl, ref oFlags, ref oTargetFrameName, ref oPostData, ref oHeaders);

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HtmlRegistrationForm));
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.pnlBottom.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 536);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(862, 43);
			this.pnlBottom.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnClose.Location = new System.Drawing.Point(774, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.ShowFocusRectangle = false;
			this.btnClose.Size = new System.Drawing.Size(75, 24);
			this.btnClose.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnClose.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnClose.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnClose.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnClose.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnClose.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Done";
			this.btnClose.UseThemes = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.axWebBrowser);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(862, 536);
			this.panel1.TabIndex = 2;
			// 
			// axWebBrowser
			// 
			this.axWebBrowser.ContainingControl = this;
			this.axWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser.Enabled = true;
			this.axWebBrowser.Location = new System.Drawing.Point(0, 0);
			this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
			this.axWebBrowser.Size = new System.Drawing.Size(862, 536);
			this.axWebBrowser.TabIndex = 1;
			this.axWebBrowser.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.axWebBrowser_BeforeNavigate2);
			// 
			// HtmlRegistrationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(862, 579);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 486);
			this.Name = "HtmlRegistrationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Registration";
			this.pnlBottom.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	
		#region Web Browser impl methods
		private void axWebBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			try
			{
				Logger.Debug("axWebBrowser_BeforeNavigate2 Url {0}", e.uRL);
				string url = e.uRL != null ? e.uRL.ToString() : string.Empty;
				// BeforeNavigate2 fires while the old page is still loaded, so both the capture
				// and the final-step test look at the page being left.
				ProcessNavigation(url);
				if(IsFinalStep(url))
				{
					this.DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch(Exception ex)
			{
				Logger.WarnException("axWebBrowser_BeforeNavigate2 Failed", ex);
				throw;
			}
		}
		
		private void ProcessNavigation(string url)
		{
			if(axWebBrowser.Document == null)
				return;

			string content = ((mshtml.HTMLDocumentClass) axWebBrowser.Document).documentElement.outerHTML;

			if(IsFinalStep(url))
			{
				licenseDocument = content;
			}
		}

		private bool IsFinalStep(string url)
		{
			bool retVal;
			try
			{
				retVal = false;
				// Lowercasing lets the marker search ignore case. Any failure here, such as no
				// document yet, counts as not final. The url argument is used only in the log.
				string content = ((mshtml.HTMLDocumentClass) axWebBrowser.Document).documentElement.outerHTML.ToLower();
				Logger.Debug("IsFinalStep html length {0}", content.Length);
				if(ZalmeLin.Framework.CommonUtils.XmlUtils.FindFirstElementBySpecificAttribute(content, new string[] {"button", "input"}, "onclick", "#finish-wizard") != null)
					retVal = true;
			}
			catch(Exception ex)
			{
				Logger.InfoException("IsFinalStep Failed", ex);
				Logger.Info("Url {0}", url);

				retVal = false;
			}

			return retVal;
		}
		#endregion

		#region Public Methods
		public string LicenseDocument
		{
			get{return licenseDocument;}
		}
		#endregion

		protected override void OnClosing(CancelEventArgs e)
		{
			// The Done button closes with Cancel, so it also goes through this prompt; the close
			// is cancelled unless the user answers Yes.
			if((this.DialogResult != DialogResult.OK)
				&& (DialogUtils.ShowYesNoDialog("Registration has not been completed. Are you sure you want to exit without completing the registration process?", false) != DialogResult.Yes))
			{
				e.Cancel = true;
			}
			else
			{
				// The session option is set before the base handler runs. Afterwards the current
				// page is captured once more if it is the final step, and errors from that capture
				// are only logged.
				WinInetUtils.InternetSetOption(0, InternetOptionEndBrowserSession, null, 0);
				base.OnClosing (e);
				try{
					ProcessNavigation(string.Empty);
				}
				catch(Exception ex){
					Logger.ErrorException("OnClosing Failed", ex);
				}
			}
		}
	}

}
