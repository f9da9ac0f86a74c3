using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mshtml;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using AxSHDocVw;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// UserControl that allows to preview and work with local resources in html format.
	/// </summary>
	public partial class HtmlPreview : System.Windows.Forms.UserControl
	{
		private enum RefreshConstants
		{
			REFRESH_NORMAL = 0, REFRESH_IFEXPIRED = REFRESH_NORMAL + 1, REFRESH_CONTINUE = REFRESH_IFEXPIRED + 1, 
			REFRESH_COMPLETELY = REFRESH_CONTINUE +1 
		}

		#region constructors

		/// <summary>
		/// Creates an instance of the HTML preview tool. 
		/// </summary>
		public HtmlPreview()
		{
			updateZoomEventDispatcher = new EventHandler(UpdateZoom);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion
		#region fields
		#endregion
		#region properties

		#region FitToScreen

		#region FitToScreen
		/// <summary>
		/// Flag of whether the _value should be resized to fit the webbrowser control width.
		/// </summary>
		public bool FitToScreen 
		{
			get { return fitToScreen; }
			set {
				if (fitToScreen == value )
				{
					return;
				}

				fitToScreen = value;
			}
		}
		#endregion
		
		#endregion

		#region Document

		#region Document
		/// <summary>
		/// Gets the Document of the webbrower control.
		/// </summary>
		public mshtml.HTMLDocument Document
		{
			get
			{
				lock(this)
				{
                    if (!wbPreview.IsHandleCreated)
					{
						return null;
					}

					return wbPreview != null ? (mshtml.HTMLDocument) wbPreview.Document : null;    
				}
			}
		}
		#endregion
		#endregion

		#region DocumentBody

		#region DocumentBody
		/// <summary>
		/// Gets the body of the WebBrowser control.
		/// </summary>
		private HTMLBody DocumentBody
		{
			get
			{
				lock(this)
				{
					if (Document == null || Document.readyState  == "uninitialized" )
					{
						return null;
					}

					return (HTMLBody) Document.body;
				}
			}
		}
		#endregion
		#endregion

		#region Html

		#region Html
		/// <summary>
		/// Gets the Html of the WebBrowser control.
		/// </summary>
		public string Html
		{
			get
			{
				lock(this)
				{
					return DocumentBody != null ? DocumentBody.innerHTML : null;                
				}
			}
		}
		#endregion

		#endregion

		#region Header

		/// <summary>
		/// Http header
		/// </summary>
		/// <remarks>
		///<example>
		///For posting data:
		///<code>"Content-Type: application/x-www-form-urlencoded\n\r"</code>
		///</example>
		///The string needs to end with "\n\r"
		/// </remarks>
		public string Header 
		{
			get 
			{
				if (header != null ) {
					return header;
				}

				return string.Empty; 
			}
			set { header = value == null ? string.Empty : value; }
		}

		private string header = string.Empty;
		#endregion

		#region PostData
		/// <summary>
		/// Name-Value Pair of the _value to be posted.
		/// </summary>
		public NameValueCollection PostData
		{
			get 
			{
				if (postData == null) 
				{
					postData = new NameValueCollection();
				}

				return postData;
			}
			set
			{
				if (this.postData != value) 
				{
					this.postData = value;	
					this.uri = null;
				}
			}
		}		
		private bool HasPostData 
		{
			get
			{
				return  null != postData && postData.Count > 0;
			}
		}
		#endregion

		#region Uri
		/// <summary>
		/// The URL of the current html file.
		/// </summary>
		public Uri Uri
		{
			get
			{
				return uri;
			}

			set
			{
                Navigate(value, false);
			}
		}
		#endregion

		#region Flags
		/// <summary>
		/// Gets or sets the flags that control the navigation.
		/// 
		/// </summary>
		public int Flags
		{
			get 
			{
				return this.flags;
			}

			set 
			{
				this.flags = value;
			}
		}
		#endregion

		#region TargetFrameName
		/// <summary>
		/// Gets or set the name of the targe frame.
		/// </summary>
		public string TargetFrameName 
		{
			get 
			{ 
				return targetFrameName != null ? targetFrameName : string.Empty; 
			}
			set 
			{ 
				targetFrameName = value == null ? string.Empty : value; 
			}
		}
		#endregion
	
		#region CancelingNaivation
		/// <summary>
		/// When a user navigates to a page, it compares new url with the "old"
		/// page and cancels the navigation if they are different.
		/// 
		/// This is needed because webbrowser ignores Flags on document's load, but
		/// it follows them on <c>document.Navigate()</c> calls.
		/// 
		/// This is done so to block marketing crapware, e.g. ads in the frames.
		/// </summary>
		public bool CancelingNaivation 
		{ 
			get { return cancelingNavigation; } 
			set { cancelingNavigation = value; }
		}
		#endregion
		#endregion
		#region methods
		#region protected

		#region WindowError
		/// <summary>
		/// The more elegant solution would be to follow <c>window.error</c>.
		/// </summary>
		private void WindowError(string message, string url, int line)
		{
			IHTMLDocument2 doc = (IHTMLDocument2) Document;

			if (doc == null)
			{
				return;
			}

			// http://msdn.microsoft.com/library/default.asp?url=/workshop/author/dom/window.asp
			IHTMLWindow2 win = doc.parentWindow;

			logger.Warn("Error: {0}, url {1}, line {2}", message, url, line);
			// Stop propagation
			win.@event.returnValue = true;
		}
		#endregion

		#region OnDocumentChanged
		protected virtual void OnDocumentChanged(EventArgs e)
		{
			if (DocumentChanged != null)
			{
				DocumentChanged(this, e);
			}
		}
		#endregion

		#region OnNavigateComplete
		protected virtual void OnNavigateComplete(EventArgs e)
		{
			if (NavigateComplete != null)
			{
				NavigateComplete(this, e);
			}
		}
		#endregion 
		#endregion
		#region private & internal

		#region GetPostDataBytes
		/// <summary>
		/// Creates a "key=value&amp;" string from the PostData NVC and returns the bytes
		/// representing this string.
		/// </summary>
		/// <returns>The Bytes of the post data string.</returns>
		private byte[] GetPostDataBytes()
		{
			byte[] postDataBytes = null; // No Post Data
			if ( HasPostData )
			{
				StringBuilder str = new StringBuilder();
				foreach (string key in PostData)
				{
					str.AppendFormat("{0}={1}&", Uri.EscapeDataString(key ?? string.Empty), Uri.EscapeDataString(PostData[key] ?? string.Empty));
				}

				postDataBytes = System.Text.Encoding.ASCII.GetBytes(str.ToString());

			}

			return postDataBytes;

		}
		#endregion

		#region Navigate
		/// <summary>
		/// Navigates the preview to the specified URL
		/// </summary>
		/// <param name="uri">The URL to navigate to</param>
		/// <param name="force">Indicates whether to force URL reload</param>
		public void Navigate(Uri uri, bool force)
		{
			lock (this) {
				if (force || 
					this.uri != uri || 
					this.uri != null && uri != null && !this.uri.Equals(uri))
				{
					this.uri = uri;
					Navigate(uri != null ? uri.ToString() : DefaultPageUrl);
				}
			}
		}

		#region Navigate
		/// <summary>
		/// Internal method that navigates to the specified URL and logs it.
		/// </summary>
		/// <param name="url">The url to navigate to</param>
		private void Navigate(string url)
		{
			lock (this) {
				lock (FileUtils.FileOperationsLockObject) {
					object sUrl = url; 

					object oFlags = this.Flags > 0 ? (object) this.Flags : null;
					
					object sTargetFrameName = this.TargetFrameName.Length > 0 ? this.TargetFrameName : null;
					
					object arrPostData = this.GetPostDataBytes();
					
					object sHeader = this.Header;
					
					if ( HasPostData && StringUtils.IsEmpty(Header))
					{
						sHeader = "Content-Type: application/x-www-form-urlencoded\n\r";		
					}

					logger.Info("Navigate {0}", url);

                    wbPreview.Navigate2(ref sUrl,
                        ref oFlags,
                        ref sTargetFrameName,
                        ref arrPostData,
                        ref sHeader);
				}
			}
		}
		#endregion
		#endregion

		#region RefreshView
		/// <summary>
		/// Reloads the _value current page.
		/// </summary>
		public void RefreshView() 
		{
			lock(this) {
				lock (FileUtils.FileOperationsLockObject) {
					try 
					{
						if (HtmlPreviewUtils.IsReady(wbPreview))
						{
							// http://msdn.microsoft.com/library/default.asp?url=/workshop/browser/webbrowser/reference/constants/refreshconstants.asp
							object level = RefreshConstants.REFRESH_COMPLETELY;
                            wbPreview.Refresh2(ref level);
							// Update Zoom, because DocuemntComplete does not fire properly.
							BeginInvoke(updateZoomEventDispatcher, new object [] {this, EventArgs.Empty});
						} 
						else 
						{
							Navigate(uri, true);
						}
					}
					catch (Exception e)
					{
						logger.WarnException("RefreshView fail.", e);
					}
				}
			}
		}
		#endregion

		#region UpdateZoom
		private bool UpdateZoom() 
		{
			return UpdateZoom(true);
		}

		#endregion 

		#region event handling
		private void wbPreview_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{			
			// Add onerror event handler to the HTML document
			InsertScriptErrorHanlder();

			// http://msdn.microsoft.com/library/default.asp?url=/workshop/browser/webbrowser/reference/events/documentcomplete.asp
			if (DocumentComplete != null)
			{
				DocumentComplete(this, EventArgs.Empty);
			}

            OnDocumentChanged(EventArgs.Empty);
		}


		private void InsertScriptErrorHanlder()
		{
			IHTMLDocument3 doc = (IHTMLDocument3)Document;
			if (doc == null)
			{
				return;
			}


			IHTMLElementCollection coll = Document.getElementsByTagName("head");

			if (coll.length > 0)
			{
				IHTMLElement elm = (IHTMLElement)coll.item(0, 0);

				String builder = "var noOperation = 0;";
								
				elm.insertAdjacentHTML("afterBegin", 
					string.Format("&#xa0;<script for='window' event='onerror'>{0}</script>", 
						builder));			
			}
		}

		private void wbPreview_CommandStateChange(object sender, AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEvent e)
		{
		}

		private void wbPreview_ProgressChange(object sender, AxSHDocVw.DWebBrowserEvents2_ProgressChangeEvent e)
		{
			// Update the zoom only once upon this ProgressChange event. This logic is needed because otherwise
			// HTMLDocument2.ReadyState would report "loaded" or "complete" before the actual document has finished
			// parsing (happens e.g. with a dynamically generated ecml).
			if (needToUpdateZoom) 
			{
				// only when progress is complete
				if (e.progress == e.progressMax) 
				{
					UpdateZoom();
					needToUpdateZoom = false;
				}
			}
			else
			{
				needToUpdateZoom = e.progress < 0;
			}
		}

		private void wbPreview_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			try 
			{			
				if (e.uRL == null)
				{
					e.cancel = true;
					return;
				}

				if (cancelingNavigation) 
				{
					// Do not let from error we currently hide to show themself
					if (uri == null)
					{
						e.cancel = true; 
						return;
					}

					string urlToNavigateTo = e.uRL.ToString();
					Uri uriToNavigateTo =  new Uri(urlToNavigateTo);

					if (uri.IsFile) 
					{
						if (!uriToNavigateTo.IsFile)
						{
							e.cancel = true;
						} 
						else 
						{
							string currentFileName = FileUtils.FileNameFromUri(uri).ToLower();
							string fileToNavigateTo = FileUtils.FileNameFromUri(uriToNavigateTo).ToLower();

							e.cancel = currentFileName != fileToNavigateTo;
						}
					}
					else 
					{
						e.cancel = uriToNavigateTo.PathAndQuery != uri.PathAndQuery;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException(this, ex);
			}
		}
		#endregion

		#region events

		private void wbPreview_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			// http://msdn.microsoft.com/library/default.asp?url=/workshop/browser/webbrowser/reference/events/navigatecomplete2.asp
			OnNavigateComplete(EventArgs.Empty);
		}
		#endregion

		#region button up/down handling

		#region OnSizeChanged
		protected override void OnSizeChanged(System.EventArgs e) 
		{
			base.OnSizeChanged(e);
			if (Visible)
			{
				UpdateZoom();
			}
		}        
		#endregion

		private void UpdateZoom(object sender, EventArgs e)
		{
			UpdateZoom();
		}


		protected override void OnVisibleChanged(EventArgs e)
		{
			try 
			{
				base.OnVisibleChanged(e);
			}
			catch(Exception ex) 
			{
				logger.ErrorException("OnVisibleChanged Failed", ex);
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && !IsDisposed)
			{
				this.Visible = false;
			}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof (HtmlPreview));
			this.wbPreview = new AxSHDocVw.AxWebBrowser();
			((ISupportInitialize)(this.wbPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// wbPreview
			// 
			this.wbPreview.Dock = DockStyle.Fill;
			this.wbPreview.Enabled = true;
			this.wbPreview.Location = new Point(0, 0);
			this.wbPreview.OcxState = ((AxHost.State)(res.GetObject("wbPreview.OcxState")));
			this.wbPreview.Size = new Size(384, 440);
			this.wbPreview.TabIndex = 0;
			this.wbPreview.CommandStateChange += new AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEventHandler(this.wbPreview_CommandStateChange);
			this.wbPreview.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.wbPreview_NavigateComplete2);
			this.wbPreview.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.wbPreview_DocumentComplete);
			this.wbPreview.ProgressChange += new AxSHDocVw.DWebBrowserEvents2_ProgressChangeEventHandler(this.wbPreview_ProgressChange);
			this.wbPreview.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.wbPreview_BeforeNavigate2);

			this.Controls.Add(this.wbPreview);
			this.Name = "HtmlPreview";
			this.Size = new Size(384, 440);
			((System.ComponentModel.ISupportInitialize)(this.wbPreview)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private static Logger logger = LogUtils.GetEnabledLoggerFor(typeof (HtmlPreview));
		#region Members Variables

		private static readonly string DefaultPageUrl = "about:blank";

		#region Print Settings
		/// <summary>
		/// Default width of the page.
		/// </summary>
		private static readonly int DefaultPageWidth = 1024;
		#endregion

        private bool needToUpdateZoom = true;

		private static readonly string RootTagName = "div";
		private static readonly string BodyTagName = "body";

		private NameValueCollection postData = null;

		private bool fitToScreen = true;


		/// <summary>
		/// Whether navigation away from the current page is canceled.
		/// </summary>
		private bool cancelingNavigation = true;

		#region events
		/// <summary>
		/// Occurs when you navigate to a new document.
		/// </summary>
		public event System.EventHandler NavigateComplete;
		/// <summary>
		/// occurs when a new document is loaded into the container
		/// </summary>
		public event System.EventHandler DocumentComplete;
		/// <summary>
		/// Occurs when a new document is loaded into the container.
		/// </summary>
		public event System.EventHandler DocumentChanged;
		#endregion

		/// <summary>
		/// Keeps the last visited URL.
		/// </summary>
		private Uri uri;

		private int flags;
		private string targetFrameName;

		private AxSHDocVw.AxWebBrowser wbPreview;
		/// <summary>
		/// Required designer _variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.EventHandler updateZoomEventDispatcher;
		#endregion
		#endregion
		#region nested types
		#endregion
		#endregion
	}
  
}
