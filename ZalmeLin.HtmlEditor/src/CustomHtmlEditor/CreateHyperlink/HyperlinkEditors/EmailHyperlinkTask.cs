/*
 * Hyperlink selector task for e-mail links: it declares EmailHyperlink as its supported type,
 * which makes the cast in Hyperlink hold, and forwards Email to that model.
 */
using System;

using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors
{
	public class EmailHyperlinkTask : HyperlinkSelectorTask
	{
		public event EventHandler EmailChanged;
		
		public EmailHyperlinkTask() 
		{
			TaskTitle = "Email link";
		}

		protected EmailHyperlink Hyperlink
		{
			get { return (EmailHyperlink) base.Hyperlink; }
		}

		protected override Type SupportedHyperlinkType
		{
			get
			{
				return typeof(EmailHyperlink);
			}
		}

		public string Email
		{
			get { return Hyperlink.Email; }
			set { Hyperlink.Email = value; }
		}

		protected override void AfterHyperlinkChanged()
		{
			base.AfterHyperlinkChanged();

			// Raised after the base handling, and only when there is a subscriber.
			if( EmailChanged!=null )
			{
				EmailChanged(this, EventArgs.Empty);
			}
		}
	}
}
