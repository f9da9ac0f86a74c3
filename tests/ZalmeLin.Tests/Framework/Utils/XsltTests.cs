/*
 * Tests XmlUtils.PrepareHtml with an IHtmlOwner that rewrites image sources, and
 * XsltTransformHelper.Transform with stylesheets written to a temporary folder. Each fixture
 * instance creates its own folder, and Dispose deletes it with its contents. PrepareHtml returns
 * well-formed markup, and removes Word class attributes only when the owner asks for it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Xunit;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Xslt;

namespace ZalmeLin.Tests.Framework.Utils
{
	public class XsltTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "zl-xslt-" + Guid.NewGuid().ToString("N"));

		public XsltTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Points every image at the media folder, as a page generator's owner does.
		/// </summary>
		private class MediaOwner : IHtmlOwner
		{
			private bool removeMsWordStyles;

			public MediaOwner(bool removeMsWordStyles)
			{
				this.removeMsWordStyles = removeMsWordStyles;
			}

			/// <summary>
			/// For img elements it builds a new element that carries only src, prefixed with
			/// "media/", and returns that element's attributes: a.png becomes media/a.png. Other
			/// elements keep their attributes as given.
			/// </summary>
			public XPathNodeIterator UpdateManagedAttributes(string elementName, XPathNodeIterator attributes)
			{
				if (elementName != "img")
					return attributes;
				XmlDocument doc = new XmlDocument();
				XmlElement element = doc.CreateElement("img");
				element.SetAttribute("src", "media/" + attributes.Current.GetAttribute("src", ""));
				doc.AppendChild(element);
				return doc.CreateNavigator().Select("/img/@*");
			}

			public bool RemoveMsWordStyles()
			{
				return removeMsWordStyles;
			}
		}

		[Fact]
		public void PrepareHtmlLetsTheOwnerUpdateAttributes()
		{
			string html = XmlUtils.PrepareHtml("<p class=\"MsoNormal\">Hi<br><img src=\"a.png\"></p>", new MediaOwner(true));

			// The br and img elements come back self-closed, and the MsoNormal class is removed.
			Assert.Equal("<p>Hi<br /><img src=\"media/a.png\" /></p>", html);
		}

		[Fact]
		public void PrepareHtmlKeepsWordClassesUnlessAsked()
		{
			string html = XmlUtils.PrepareHtml("<p class=\"MsoNormal\">Hi</p>", new MediaOwner(false));

			Assert.Equal("<p class=\"MsoNormal\">Hi</p>", html);
		}

		[Fact]
		public void LaterStylesheetOverridesEarlierOne()
		{
			// Both stylesheets have a template for item; item.xslt comes later in the list, so its
			// template produces <new> instead of <old>.
			File.WriteAllText(Path.Combine(folder, "page.xslt"),
				"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
				"<xsl:template match='/'><page><xsl:apply-templates select='*/*'/></page></xsl:template>" +
				"<xsl:template match='item'><old/></xsl:template></xsl:stylesheet>");
			File.WriteAllText(Path.Combine(folder, "item.xslt"),
				"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
				"<xsl:template match='item'><new><xsl:value-of select='@name'/></new></xsl:template></xsl:stylesheet>");
			XmlDocument data = new XmlDocument();
			data.LoadXml("<data><item name='x'/></data>");

			string result = XsltTransformHelper.Transform(data, "xml", new string[] { "page.xslt", "item.xslt" }, folder);

			// Whitespace between tags is removed before comparing, so any indentation in the
			// output does not matter.
			Assert.Contains("<page><new>x</new></page>", System.Text.RegularExpressions.Regex.Replace(result, @">\s+<", "><"));
		}
	}
}
