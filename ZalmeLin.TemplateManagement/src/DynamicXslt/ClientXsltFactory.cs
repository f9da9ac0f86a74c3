/*
 * Implements the dynamic XSLT factory interface directly, without the shared base. CreateXslt
 * returns null whatever arguments it gets.
 */
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Xslt;

namespace ZalmeLin.TemplateManagement.DynamicXslt
{
	public class ClientXsltFactory : IDynamicXsltFactory
	{
		private IContentBlockPattern pattern;

		public ClientXsltFactory(IContentBlockPattern pattern)
		{
			this.pattern = pattern;
		}

	    #region IDynamicXsltFactory Members

		public string CreateXslt(XmlElement generationConfiguration, bool proxy)
		{
			return null;
		}

		#endregion
	}
}
