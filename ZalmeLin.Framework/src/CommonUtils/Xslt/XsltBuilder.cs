using System;
using System.Collections;
using System.Xml;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// Builds a stylesheet that imports the given stylesheets (resolved by the transform's
	/// resolver), sets the output, and holds the explicit templates added to it.
	/// </summary>
	public class XsltBuilder
	{
		#region Constants

		public static readonly string XslNamespace = "http://www.w3.org/1999/XSL/Transform";

		#endregion

		#region Fields

		private ICollection usedXslt = new string[0];
		private string outputMethod = "xml";
		private bool intend = false;
		private DocumentType documentType = DocumentType.None;
		private ArrayList explicitTransformations = new ArrayList();

		#endregion

		#region Properties

		/// <summary>
		/// The names of the stylesheets to import, in order: a later one takes precedence.
		/// </summary>
		public ICollection UsedXslt
		{
			get { return usedXslt; }
			set { usedXslt = value; }
		}

		/// <summary>
		/// The output method: xml, html or text.
		/// </summary>
		public string OutputMethod
		{
			get { return outputMethod; }
			set { outputMethod = value; }
		}

		/// <summary>
		/// Whether the output is indented.
		/// </summary>
		public bool Intend
		{
			get { return intend; }
			set { intend = value; }
		}

		/// <summary>
		/// A fragment or a complete document goes out without the XML declaration.
		/// </summary>
		public DocumentType DocumentType
		{
			get { return documentType; }
			set { documentType = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds templates (an xsl:template, or a stylesheet whose children are taken) to the stylesheet.
		/// </summary>
		public void AddExplicitTransformation(XmlNode xsltFragment)
		{
			explicitTransformations.Add(xsltFragment);
		}

		public XmlDocument BuildXslt()
		{
			XmlDocument xslt = new XmlDocument();
			XmlElement stylesheet = xslt.CreateElement("xsl", "stylesheet", XslNamespace);
			stylesheet.SetAttribute("version", "1.0");
			xslt.AppendChild(stylesheet);

			foreach (string href in usedXslt)
			{
				XmlElement import = xslt.CreateElement("xsl", "import", XslNamespace);
				import.SetAttribute("href", href);
				stylesheet.AppendChild(import);
			}

			XmlElement output = xslt.CreateElement("xsl", "output", XslNamespace);
			output.SetAttribute("method", outputMethod);
			output.SetAttribute("indent", intend ? "yes" : "no");
			if (documentType == DocumentType.Fragment || documentType == DocumentType.CompleteHtml)
				output.SetAttribute("omit-xml-declaration", "yes");
			stylesheet.AppendChild(output);

			foreach (XmlNode fragment in explicitTransformations)
			{
				XmlNode node = fragment is XmlDocument ? ((XmlDocument)fragment).DocumentElement : fragment;
				if (node.NamespaceURI == XslNamespace && (node.LocalName == "stylesheet" || node.LocalName == "transform"))
				{
					foreach (XmlNode child in node.ChildNodes)
						stylesheet.AppendChild(xslt.ImportNode(child, true));
				}
				else
				{
					stylesheet.AppendChild(xslt.ImportNode(node, true));
				}
			}
			return xslt;
		}

		#endregion
	}
}
