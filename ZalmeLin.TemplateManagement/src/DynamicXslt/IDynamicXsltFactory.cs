/*
 * Declares a factory that turns an XML configuration element into XSLT text.
 */
using System.Xml;

namespace ZalmeLin.TemplateManagement.DynamicXslt
{
	public interface IDynamicXsltFactory
	{
		string CreateXslt( System.Xml.XmlElement generationConfiguration, bool proxy );
	}
}
