/*
 * Stand-in for the ActiveX wrapper of Internet Explorer's browser control (namespace AxSHDocVw).
 * No renderer: navigating reads the page (a file path or file: URL, about:blank, or an http page
 * on this machine) into an mshtml.HTMLDocumentClass, raises BeforeNavigate2, NavigateComplete2 and
 * DocumentComplete in the browser's order from the control's message loop, after the call that
 * started the navigation has returned (once the control has its window), and shows the text of the
 * page in a read-only text box.
 * Selecting in that box selects in the document (onselectionchange), a right click raises its
 * oncontextmenu, double-clicking a link follows it. Pages on other hosts are not fetched: they
 * fail with NavigateError, as with no connection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using mshtml;
using SHDocVw;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		#region constructors

		public AxWebBrowser()
		{
			view = new TextBox();
			view.Multiline = true;
			view.ReadOnly = true;
			view.WordWrap = true;
			view.ScrollBars = ScrollBars.Vertical;
			view.BorderStyle = BorderStyle.None;
			view.BackColor = SystemColors.Window;
			view.ContextMenu = new ContextMenu();
			view.MouseUp += new MouseEventHandler(view_MouseUp);
			view.KeyUp += new KeyEventHandler(view_KeyUp);
			view.DoubleClick += new EventHandler(view_DoubleClick);
			Controls.Add(view);
		}

		#endregion

		#region fields

		/// <summary>
		/// The status the browser reports when a page cannot be found (INET_E_RESOURCE_NOT_FOUND).
		/// </summary>
		private const int ResourceNotFound = unchecked((int) 0x800C0005);

		private readonly TextBox view;
		private HTMLDocumentClass document;
		private tagREADYSTATE readyState = tagREADYSTATE.READYSTATE_UNINITIALIZED;
		private AxHost.State ocxState;
		private ContainerControl containingControl;
		private string locationUrl = string.Empty;
		private int navigation;
		private MethodInvoker pending;

		#endregion

		#region events

		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
		public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;
		public event DWebBrowserEvents2_NewWindow3EventHandler NewWindow3;
		public event DWebBrowserEvents2_ProgressChangeEventHandler ProgressChange;
		public event DWebBrowserEvents2_CommandStateChangeEventHandler CommandStateChange;

		#endregion

		#region properties

		/// <summary>
		/// The page shown (an mshtml.HTMLDocumentClass); null before the first navigation.
		/// </summary>
		[Browsable(false)]
		public object Document
		{
			get { return document; }
		}

		[Browsable(false)]
		public tagREADYSTATE ReadyState
		{
			get { return readyState; }
		}

		/// <summary>
		/// The saved state of the ActiveX control; kept, not used (null is fine).
		/// </summary>
		[Browsable(false)]
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		[Browsable(false)]
		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		#endregion

		#region navigation

		/// <summary>
		/// Starts a navigation: BeforeNavigate2 and the loading of the page follow from the message loop.
		/// </summary>
		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string url = URL == null || URL.ToString().Length == 0 ? "about:blank" : URL.ToString();
			Request(url, PostData as byte[], Headers as string, new DWebBrowserEvents2_BeforeNavigate2Event(this, url, Flags, TargetFrameName, PostData, Headers, false));
		}

		/// <summary>
		/// Loads the current page again; as in the browser, no navigation events are raised.
		/// </summary>
		public void Refresh2(ref object Level)
		{
			if (document != null)
			{
				Request(locationUrl, null, null, null);
			}
		}

		/// <summary>
		/// Follows a link of the page: a link to a new window raises NewWindow3 and, unless cancelled,
		/// opens outside; any other link is navigated to here.
		/// </summary>
		private void FollowLink(string href, string target)
		{
			if (href == null || href.Length == 0 || href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			string url = href;
			Uri baseUri;
			Uri linked;
			if (Uri.TryCreate(locationUrl, UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, href, out linked))
			{
				url = linked.ToString();
			}
			object location = url;
			object flags = null;
			object targetFrameName = null;
			object postData = null;
			object headers = null;
			if (target != "_blank" && target != "_new")
			{
				Navigate2(ref location, ref flags, ref targetFrameName, ref postData, ref headers);
				return;
			}
			DWebBrowserEvents2_NewWindow3Event newWindow = new DWebBrowserEvents2_NewWindow3Event(null, false, 0, locationUrl, url);
			if (NewWindow3 != null)
			{
				NewWindow3(this, newWindow);
			}
			if (!newWindow.cancel)
			{
				InternetExplorerClass window = new InternetExplorerClass();
				window.Visible = true;
				window.Navigate2(ref location, ref flags, ref targetFrameName, ref postData, ref headers);
			}
		}

		/// <summary>
		/// Loads the page from the control's message loop; a control with no window yet loads it once
		/// the window is made.
		/// </summary>
		private void Request(string url, byte[] postData, string headers, DWebBrowserEvents2_BeforeNavigate2Event before)
		{
			int current = ++navigation;
			readyState = tagREADYSTATE.READYSTATE_LOADING;
			pending = delegate { Load(current, url, postData, headers, before); };
			if (IsHandleCreated)
			{
				PostPending();
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (pending != null)
			{
				PostPending();
			}
		}

		private void PostPending()
		{
			BeginInvoke(pending);
			pending = null;
		}

		/// <summary>
		/// Loads a page and raises the events of a navigation (when before is given) in the browser's
		/// order; a cancelled BeforeNavigate2 stops it. A newer navigation ends this one.
		/// </summary>
		private void Load(int current, string url, byte[] postData, string headers, DWebBrowserEvents2_BeforeNavigate2Event before)
		{
			if (current != navigation || IsDisposed)
			{
				return;
			}
			bool navigate = before != null;
			if (navigate && BeforeNavigate2 != null)
			{
				BeforeNavigate2(this, before);
			}
			if (current != navigation)
			{
				return;
			}
			if (navigate && before.cancel)
			{
				readyState = document != null ? tagREADYSTATE.READYSTATE_COMPLETE : tagREADYSTATE.READYSTATE_UNINITIALIZED;
				return;
			}
			OnProgress(0);
			string html;
			try
			{
				html = Fetch(url, postData, headers);
			}
			catch (Exception e)
			{
				int status = ResourceNotFound;
				WebException webError = e as WebException;
				if (webError != null && webError.Response is HttpWebResponse)
				{
					status = (int) ((HttpWebResponse) webError.Response).StatusCode;
				}
				DWebBrowserEvents2_NavigateErrorEvent error = new DWebBrowserEvents2_NavigateErrorEvent(this, url, string.Empty, status, false);
				if (NavigateError != null)
				{
					NavigateError(this, error);
				}
				if (current != navigation)
				{
					return;
				}
				if (error.cancel)
				{
					readyState = document != null ? tagREADYSTATE.READYSTATE_COMPLETE : tagREADYSTATE.READYSTATE_UNINITIALIZED;
					return;
				}
				html = "<html><head><title>Cannot display the page</title></head><body><p>Cannot display the page " + HttpEncode(url) + "</p><p>" + HttpEncode(e.Message) + "</p></body></html>";
			}
			Show(new HTMLDocumentClass(html));
			locationUrl = url;
			readyState = tagREADYSTATE.READYSTATE_INTERACTIVE;
			if (navigate && NavigateComplete2 != null)
			{
				NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(this, url));
			}
			if (current != navigation)
			{
				return;
			}
			OnProgress(100);
			readyState = tagREADYSTATE.READYSTATE_COMPLETE;
			if (navigate && DocumentComplete != null)
			{
				DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, url));
			}
			if (current == navigation)
			{
				OnProgress(-1);
			}
		}

		private void OnProgress(int progress)
		{
			if (ProgressChange != null)
			{
				ProgressChange(this, new DWebBrowserEvents2_ProgressChangeEvent(progress, 100));
			}
		}

		/// <summary>
		/// The HTML of a page: about:blank, a file, or an http(s) page on this machine.
		/// </summary>
		private static string Fetch(string url, byte[] postData, string headers)
		{
			if (url.StartsWith("about:", StringComparison.OrdinalIgnoreCase))
			{
				return "<html><head></head><body></body></html>";
			}
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				uri = new Uri(Path.GetFullPath(url));
			}
			if (uri.IsFile)
			{
				return Decode(File.ReadAllBytes(uri.LocalPath), null);
			}
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
			{
				throw new NotSupportedException("The address " + url + " cannot be shown here.");
			}
			if (!uri.IsLoopback)
			{
				throw new WebException("Only pages on this machine are loaded: " + uri.Host, WebExceptionStatus.NameResolutionFailure);
			}
			using (WebClient client = new WebClient())
			{
				foreach (string line in (headers == null ? string.Empty : headers).Split('\r', '\n'))
				{
					int colon = line.IndexOf(':');
					if (colon > 0)
					{
						client.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
					}
				}
				byte[] data = postData != null ? client.UploadData(uri, "POST", postData) : client.DownloadData(uri);
				return Decode(data, client.ResponseHeaders[HttpResponseHeader.ContentType]);
			}
		}

		/// <summary>
		/// Text of a page, in the encoding of its byte order mark, content type or meta charset;
		/// UTF-8 when none is named.
		/// </summary>
		private static string Decode(byte[] data, string contentType)
		{
			Encoding encoding = null;
			Match charset = Regex.Match(contentType == null ? string.Empty : contentType, "charset=\"?([\\w-]+)", RegexOptions.IgnoreCase);
			if (!charset.Success)
			{
				charset = Regex.Match(Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 2048)), "charset=\"?([\\w-]+)", RegexOptions.IgnoreCase);
			}
			if (charset.Success)
			{
				try
				{
					encoding = Encoding.GetEncoding(charset.Groups[1].Value);
				}
				catch (ArgumentException)
				{
					encoding = null;
				}
			}
			using (StreamReader reader = new StreamReader(new MemoryStream(data), encoding != null ? encoding : Encoding.UTF8, true))
			{
				return reader.ReadToEnd();
			}
		}

		private static string HttpEncode(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		#endregion

		#region view

		private void Show(HTMLDocumentClass page)
		{
			if (document != null)
			{
				document.Changed -= new EventHandler(document_Changed);
			}
			document = page;
			document.Changed += new EventHandler(document_Changed);
			UpdateView();
		}

		/// <summary>
		/// The text box fills the control (set here: Mono keeps a docked text box on a plain Control
		/// one line high).
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			view.Bounds = ClientRectangle;
		}

		private void UpdateView()
		{
			view.Text = document != null ? document.Text(null) : string.Empty;
		}

		private void document_Changed(object sender, EventArgs e)
		{
			UpdateView();
		}

		/// <summary>
		/// Selects in the document; a right click then raises its oncontextmenu (the text box has no
		/// menu of its own).
		/// </summary>
		private void view_MouseUp(object sender, MouseEventArgs e)
		{
			SelectFromView();
			if (e.Button == MouseButtons.Right && document != null)
			{
				document.OnContextMenu(e.X, e.Y);
			}
		}

		private void view_KeyUp(object sender, KeyEventArgs e)
		{
			SelectFromView();
		}

		private void SelectFromView()
		{
			if (document != null)
			{
				document.SelectText(view.SelectionStart, view.SelectionLength);
			}
		}

		private void view_DoubleClick(object sender, EventArgs e)
		{
			if (document == null)
			{
				return;
			}
			ArrayList spans = new ArrayList();
			document.Text(spans);
			int offset = view.SelectionStart;
			foreach (DictionaryEntry span in spans)
			{
				XmlNode text = (XmlNode) span.Key;
				int start = (int) span.Value;
				if (offset >= start && offset < start + text.Value.Length)
				{
					for (XmlNode node = text.ParentNode; node != null; node = node.ParentNode)
					{
						if (node.Name == "a" && ((XmlElement) node).HasAttribute("href"))
						{
							FollowLink(((XmlElement) node).GetAttribute("href"), ((XmlElement) node).GetAttribute("target"));
							return;
						}
					}
					return;
				}
			}
		}

		#endregion

		#region ISupportInitialize

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		#endregion
	}
}
