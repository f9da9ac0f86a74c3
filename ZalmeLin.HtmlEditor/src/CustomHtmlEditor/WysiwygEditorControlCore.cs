using System;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using mshtml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
	/// <summary>
	/// The editing surface of the html editor: a browser in design mode over the body html. The toolbar
	/// sends its commands by key (ExecuteCommand), the registered actions run them on the document, and
	/// the format at the selection is reported back through FormatSelectionChanged.
	/// </summary>
	public class WysiwygEditorControlCore : UserControl
	{
		#region Private Fields

		private static readonly string BlankUrl = "about:blank";

		private WysiwygAxWebBrowser browser;
		private TollBarActionCollection actions = new TollBarActionCollection();
		private HtmlEditorConfiguration htmlEditorConfiguration;
		private string bodyHtml = string.Empty;
		private string originalHtml = string.Empty;
		private string prevHtml = string.Empty;
		private int borderSize;

		#endregion

		#region Events

		public event FormatSelectionChangedEventHandler FormatSelectionChanged;

		/// <summary>
		/// Raised when the user asks for the context menu in the document.
		/// </summary>
		public event MouseEventHandler NeedContextMenuShow;

		#endregion

		#region Constructor(s)

		public WysiwygEditorControlCore()
		{
			browser = new WysiwygAxWebBrowser();
			browser.Dock = DockStyle.Fill;
			browser.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(browser_DocumentComplete);
			Controls.Add(browser);

			object url = BlankUrl;
			object none = null;
			browser.Navigate2(ref url, ref none, ref none, ref none, ref none);
		}

		#endregion

		#region Public members

		[Browsable(false)]
		public TollBarActionCollection Actions
		{
			get { return actions; }
		}

		[DefaultValue(null)]
		public HtmlEditorConfiguration HtmlEditorConfiguration
		{
			get { return htmlEditorConfiguration; }
			set { htmlEditorConfiguration = value; }
		}

		/// <summary>
		/// The html of the document's body.
		/// </summary>
		public string BodyHtml
		{
			get
			{
				IHTMLElement body = Body;
				return body == null ? bodyHtml : body.innerHTML;
			}
			set
			{
				bodyHtml = value == null ? string.Empty : value;
				originalHtml = bodyHtml;
				IHTMLElement body = Body;
				if (body != null)
				{
					body.innerHTML = bodyHtml;
					OnFormatSelectionChanged();
				}
			}
		}

		/// <summary>
		/// The text of the document; setting it replaces the document with the text.
		/// </summary>
		[DefaultValue(null)]
		public string InnerText
		{
			get
			{
				IHTMLElement body = Body;
				return body == null ? null : ((IHTMLBodyElement) body).createTextRange().text;
			}
			set
			{
				if (value != null)
				{
					BodyHtml = HttpUtility.HtmlEncode(value);
				}
			}
		}

		/// <summary>
		/// The html last given to the editor.
		/// </summary>
		public string OriginalHtml
		{
			get { return originalHtml; }
			set { originalHtml = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// The html before the last command.
		/// </summary>
		public string PrevHtml
		{
			get { return prevHtml; }
			set { prevHtml = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// The width of the space around the document.
		/// </summary>
		public int BorderSize
		{
			get { return borderSize; }
			set
			{
				borderSize = value;
				DockPadding.All = value;
			}
		}

		/// <summary>
		/// Runs the action registered under the key with the value, then reports the format at the
		/// selection.
		/// </summary>
		public void ExecuteCommand(string key, object value)
		{
			prevHtml = BodyHtml;
			actions.ExecuteActions(this, key, value);
			OnFormatSelectionChanged();
		}

		public void DoDocumentCommand(string command)
		{
			if (Document != null)
			{
				Document.execCommand(command, false, null);
			}
		}

		public void DoSimpleOperation(string command)
		{
			DoSimpleOperationWithParams(command, null);
		}

		public void DoSimpleOperationWithParams(string command, object value)
		{
			if (Document != null)
			{
				Document.execCommand(command, false, value);
			}
		}

		public bool AllowCopy()
		{
			return IsCommandEnabled("Copy");
		}

		public bool AllowCut()
		{
			return IsCommandEnabled("Cut");
		}

		public bool AllowPaste()
		{
			return IsCommandEnabled("Paste");
		}

		public bool AllowSelectAll()
		{
			return BodyHtml.Length > 0;
		}

		/// <summary>
		/// Inserts an image of the media library at the selection.
		/// </summary>
		public void InsertImage(string localPath, string mediaUsageId)
		{
			if (Document == null)
			{
				return;
			}
			Document.execCommand("InsertImage", false, localPath);
			IHTMLElement image = SelectionRange.parentElement();
			if (image != null && string.Compare(image.tagName, "img", true) == 0)
			{
				image.setAttribute(MediaUtils.MediaUsageIdAttributeName, mediaUsageId, 0);
			}
			OnFormatSelectionChanged();
		}

		/// <summary>
		/// Lets the user make or change the link at the selection in the dialog of the task.
		/// </summary>
		public void InsertLinkPrompt(IHyperlinkSelectorTask task)
		{
			if (Document == null)
			{
				return;
			}
			IHTMLTxtRange range = SelectionRange;
			IHTMLAnchorElement anchor = FindAnchor(range.parentElement());
			string htmlText = anchor == null ? range.htmlText : ((IHTMLElement) anchor).innerHTML;
			task.Hyperlink = FeatureSet.Features.HtmlFeatures.CreateHyperlink(anchor, htmlText);

			if (TaskManager.StartModalTask(task, htmlEditorConfiguration) != TaskResult.OK)
			{
				return;
			}

			prevHtml = BodyHtml;
			IHyperlink hyperlink = task.Hyperlink;
			if (anchor == null)
			{
				range.execCommand("CreateLink", false, hyperlink.Href);
				anchor = FindAnchor(range.parentElement());
				if (anchor == null)
				{
					return;
				}
			}
			hyperlink.ToAnchor(anchor);
			if (hyperlink.IsTextHyperlink && hyperlink.Text != htmlText)
			{
				((IHTMLElement) anchor).innerHTML = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(hyperlink.Text));
			}
			OnFormatSelectionChanged();
		}

		#endregion

		#region Private members

		private IHTMLDocument2 Document
		{
			get { return browser.Document as IHTMLDocument2; }
		}

		private IHTMLElement Body
		{
			get { return Document == null ? null : Document.body; }
		}

		private IHTMLTxtRange SelectionRange
		{
			get { return (IHTMLTxtRange) Document.selection.createRange(); }
		}

		private static IHTMLAnchorElement FindAnchor(IHTMLElement element)
		{
			while (element != null && !(element is IHTMLAnchorElement))
			{
				element = element.parentElement;
			}
			return (IHTMLAnchorElement) element;
		}

		private bool IsCommandEnabled(string command)
		{
			return Document != null && Document.queryCommandEnabled(command);
		}

		/// <summary>
		/// Tells each action the format at the selection: its state, the font and the colours.
		/// </summary>
		protected virtual void OnFormatSelectionChanged()
		{
			if (FormatSelectionChanged == null || Document == null)
			{
				return;
			}
			FormatSelectionChangedEventArgs e = new FormatSelectionChangedEventArgs();
			object fontName = Document.queryCommandValue("FontName");
			e.FontName = fontName == null ? string.Empty : fontName.ToString();
			e.FontSize = Convert.ToInt32(Document.queryCommandValue("FontSize"));
			e.ForeColor = Convert.ToInt32(Document.queryCommandValue("ForeColor"));
			e.BackColor = Convert.ToInt32(Document.queryCommandValue("BackColor"));
			foreach (AbstractToolBarAction action in actions)
			{
				e.Action = action;
				e.State = Document.queryCommandState(action.Key);
				FormatSelectionChanged(this, e);
			}
		}

		private void browser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			Document.designMode = "On";
			Body.innerHTML = bodyHtml;
			HTMLDocumentEvents2_Event documentEvents = (HTMLDocumentEvents2_Event) browser.Document;
			documentEvents.onselectionchange += new HTMLDocumentEvents2_onselectionchangeEventHandler(document_onselectionchange);
			documentEvents.oncontextmenu += new HTMLDocumentEvents2_oncontextmenuEventHandler(document_oncontextmenu);
		}

		private void document_onselectionchange(IHTMLEventObj pEvtObj)
		{
			OnFormatSelectionChanged();
		}

		/// <summary>
		/// Shows the editor's own menu instead of the browser's.
		/// </summary>
		private bool document_oncontextmenu(IHTMLEventObj pEvtObj)
		{
			if (NeedContextMenuShow != null)
			{
				NeedContextMenuShow(this, new MouseEventArgs(MouseButtons.Right, 1, pEvtObj.clientX, pEvtObj.clientY, 0));
			}
			return false;
		}

		#endregion
	}
}
