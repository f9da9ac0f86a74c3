using System;

using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors;

namespace ZalmeLin.ProductManagement.CatalogueHyperlinkSelector
{
	/// <summary>
	/// An editor of the link dialog that picks the target of a plain web link as a URL: the derived
	/// task turns its selection into the URL and back, and tells which URLs it can pick.
	/// </summary>
	public abstract class Old_HyperlinkSelectorTask : HyperlinkSelectorTask
	{
		protected Old_HyperlinkSelectorTask()
		{
		}

		/// <summary>
		/// The URL of the current selection; setting it selects the URL's target.
		/// </summary>
		public string SelectedUrl
		{
			get { return FormatSelectedUrl(); }
			set { ParseSelectedUrl(value); }
		}

		protected abstract string FormatSelectedUrl();

		protected abstract void ParseSelectedUrl(string value);

		/// <summary>
		/// True when this task can pick the given URL.
		/// </summary>
		public abstract bool AppropriateUrl(string url);

		protected override Type SupportedHyperlinkType
		{
			get { return typeof(UnmanagedHyperlink); }
		}

		/// <summary>
		/// A web link is this task's when it can pick the link's URL.
		/// </summary>
		public override bool IsAppropriateHyperlink(IHyperlink hyperlink)
		{
			return base.IsAppropriateHyperlink(hyperlink) && AppropriateUrl(hyperlink.Href);
		}

		protected override void AfterHyperlinkChanged()
		{
			base.AfterHyperlinkChanged();
			SelectedUrl = Hyperlink.Href;
		}

		/// <summary>
		/// The dialog validates its editor before it takes the link: the link gets the selection's URL.
		/// </summary>
		public override void ValidateHyperlink()
		{
			((UnmanagedHyperlink) Hyperlink).Url = SelectedUrl;
			base.ValidateHyperlink();
		}
	}
}
