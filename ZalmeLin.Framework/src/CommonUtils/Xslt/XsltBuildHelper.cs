using System;
using System.Xml;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// Makes the elements stylesheets are built from.
	/// </summary>
	public class XsltBuildHelper
	{
		/// <summary>
		/// An empty xsl:stylesheet element, root of a new document.
		/// </summary>
		public static XmlElement CreateRootElement()
		{
			XmlDocument xslt = new XmlDocument();
			XmlElement stylesheet = xslt.CreateElement("xsl", "stylesheet", XsltBuilder.XslNamespace);
			stylesheet.SetAttribute("version", "1.0");
			xslt.AppendChild(stylesheet);
			return stylesheet;
		}

		/// <summary>
		/// Parses a fragment written with the xsl: prefix (which it needn't declare) and returns its
		/// root element.
		/// </summary>
		public static XmlElement CreateXsltElement(string xsltFragment)
		{
			XmlDocument xslt = new XmlDocument();
			XmlNamespaceManager namespaces = new XmlNamespaceManager(xslt.NameTable);
			namespaces.AddNamespace("xsl", XsltBuilder.XslNamespace);
			XmlParserContext context = new XmlParserContext(xslt.NameTable, namespaces, null, XmlSpace.None);
			using (XmlTextReader reader = new XmlTextReader(xsltFragment, XmlNodeType.Element, context))
			{
				xslt.Load(reader);
			}
			return xslt.DocumentElement;
		}
	}
}
