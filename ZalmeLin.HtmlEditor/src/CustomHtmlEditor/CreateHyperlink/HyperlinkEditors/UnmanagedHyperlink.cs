/*
 * Models a plain web link whose Href is the stored URL, normalised by the Url setter and checked
 * by Validate.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors
{
	public class UnmanagedHyperlink : AbstractHyperlink
	{
		private static readonly string HttpPrefix = "http://";

		public override string Href
		{
			get
			{
				return url;
			}
		}

		protected override void InitializeCurrentStateByAttributes(HyperlinkAttributeCollection attributes)
		{
			base.InitializeCurrentStateByAttributes(attributes);

			Url = attributes.Href;
		}

		private string url = HttpPrefix;

		public string Url
		{
			get { return url; }
			set
			{
				if (StringUtils.IsEmpty(value))
				{
					url = HttpPrefix;
				}
				else if (value.IndexOf(":") == -1)
				{
					url = HttpPrefix + value;
				}
				else
				{
					url = value;
				}
			}
		}
		public override void Validate()
		{
			base.Validate();

			if (!ValidateUtils.IsValidHref(Href))
			{
				throw new ValidationException("Url is incorrect!");
			}
		}
	}
}
