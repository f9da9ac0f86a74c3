/*
 * Models a mailto link: the user edits only the address, Href adds the prefix back, and Validate
 * rejects addresses that fail the e-mail check.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors
{
	public class EmailHyperlink : AbstractHyperlink
	{
		/// <summary>
		/// Должно заканчиваться на ":"
		/// </summary>
		private static readonly string MailToPrefix = "mailto:";

		public override string Href
		{
			get
			{
				return MailToPrefix + email;
			}
		}

		private string email = string.Empty;

		public string Email
		{
			get { return email; }
			set { email = value; }
		}

		protected override void InitializeCurrentStateByAttributes(HyperlinkAttributeCollection attributes)
		{
			base.InitializeCurrentStateByAttributes(attributes);

			this.email = StringUtils.IsEmpty(attributes.Href) ? string.Empty : attributes.Href.Substring(MailToPrefix.Length);
		}

		public override void Validate()
		{
			// Base checks run first; an address that fails the check then throws
			// ValidationException.
			base.Validate();

			if (!ValidateUtils.ValidateEmail(Email))
			{
				throw new ValidationException("Email is incorrect!");
			}
		}
	}
}
