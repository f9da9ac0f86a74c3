/*
 * Merges XSLT fragments by appending the children of each added document's root under one root
 * element from XsltBuildHelper. Each Add extends that element until Reset swaps in a fresh root.
 */
using System.Xml;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Xslt;

namespace ZalmeLin.TemplateManagement.Cms
{
	/// <summary>
	/// Allows to collect information from several XMLs about included XSLT parts and
	/// combine it to one Xslt for one block.
	/// Result: XmlElement contains required block Xslt.
	/// </summary>
	public class ContentBlockXsltCollector
	{
		private XmlElement result;

		public ContentBlockXsltCollector()
		{
			Reset();
		}

		public void Reset()
		{
			result = XsltBuildHelper.CreateRootElement();
		}

		public void Add(string xslt)
		{
			if(StringUtils.IsEmpty(xslt))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities the input refers
			// to.
			doc.XmlResolver = null;
			doc.LoadXml(xslt);
			// Each fragment's own root element is dropped, and only its children are appended.
			XmlUtils.AppendNodes(result, doc.DocumentElement.ChildNodes);			
		}

		public XmlElement Result
		{
			get
			{
				// The live element is returned, so later Add calls change it until Reset.
				return result;
			}
		}
	}
}
