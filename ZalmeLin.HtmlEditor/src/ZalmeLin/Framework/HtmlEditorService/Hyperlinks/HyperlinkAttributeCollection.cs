using System.Text.RegularExpressions;
using mshtml;

namespace ZalmeLin.Framework.HtmlEditorService.Hyperlinks
{
	/// <summary>
	/// The attributes of an anchor: read from an anchor element, changed by a hyperlink, written back
	/// to the element.
	/// </summary>
	public class HyperlinkAttributeCollection : XsltAttributeCollection, IHyperlinkAttributeCollection
	{
		#region Constants

		public static readonly string HrefAttributeName = "href";
		public static readonly string TargetAttributeName = "target";

		/// <summary>
		/// An attribute of the anchor's start tag: name="value", name='value', name=value or name.
		/// </summary>
		private static readonly Regex attributeRegex = new Regex("\\s([^\\s=/>\"']+)(?:\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+)))?");

		#endregion

		public HyperlinkAttributeCollection()
		{
		}

		public string Href
		{
			get { return this[HrefAttributeName]; }
			set { this[HrefAttributeName] = value; }
		}

		/// <summary>
		/// Takes the attributes of the anchor's start tag.
		/// </summary>
		public void FromAnchor(IHTMLAnchorElement anchor)
		{
			Clear();
			string outerHtml = ((IHTMLElement) anchor).outerHTML;
			int tagEnd = outerHtml.IndexOf('>');
			string startTag = tagEnd < 0 ? outerHtml : outerHtml.Substring(0, tagEnd);
			foreach (Match match in attributeRegex.Matches(startTag))
			{
				string value = match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Value;
				this[match.Groups[1].Value.ToLower()] = System.Web.HttpUtility.HtmlDecode(value);
			}
			// The element's href is the one the browser resolved.
			if (anchor.href != null)
			{
				Href = anchor.href;
			}
		}

		/// <summary>
		/// Writes the attributes to the anchor; an empty value removes the attribute.
		/// </summary>
		public void ToAnchor(IHTMLElement anchor)
		{
			foreach (string name in Names)
			{
				string value = this[name];
				if (value == null || value.Length == 0)
				{
					anchor.removeAttribute(name, 0);
				}
				else
				{
					anchor.setAttribute(name, value, 0);
				}
			}
		}
	}
}
