/*
 * Serves the "Link to internet page" editor. Url and NavigationTarget are passed straight through
 * to the current hyperlink, cast to UnmanagedHyperlink. Each time the hyperlink changes, both
 * change events are raised so subscribers can read the new values.
 */
namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors
{
	using System;
	using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
	using ZalmeLin.Framework.EditFlow;

	public class UnmanagedHyperlinkTask : ZalmeLin.Framework.HtmlEditorService.Hyperlinks.HyperlinkSelectorTask
	{
		public UnmanagedHyperlinkTask()
		{
			this.TaskTitle = "Link to internet page";
		}

		protected override void AfterHyperlinkChanged()
		{
			base.AfterHyperlinkChanged ();
			// Each event is checked for null because it may have no subscribers.
			if(this.UrlChanged != null)
				this.UrlChanged(this, new EventArgs());
			if(this.NavigationTargetChanged != null)
				this.NavigationTargetChanged(this, new EventArgs());
		}

		protected override Type SupportedHyperlinkType
		{
			// Names the hyperlink type this task handles.
			get{return typeof(HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors.UnmanagedHyperlink);}
		}

		protected HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors.UnmanagedHyperlink Hyperlink
		{
			// The cast throws if the base hyperlink is of another type. If the base hyperlink is
			// null, Url and NavigationTarget throw on access.
			get{return (HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors.UnmanagedHyperlink) base.Hyperlink;}
		}

		public string Url
		{
			get{return this.Hyperlink.Url;}
			set{this.Hyperlink.Url = value;}
		}

		public event System.EventHandler UrlChanged;
		public event System.EventHandler NavigationTargetChanged;
		public ZalmeLin.Framework.HtmlEditorService.Hyperlinks.NavigationTarget NavigationTarget
		{
			get{return this.Hyperlink.NavigationTarget;}
			set{this.Hyperlink.NavigationTarget = value;}
		}
	}
}
