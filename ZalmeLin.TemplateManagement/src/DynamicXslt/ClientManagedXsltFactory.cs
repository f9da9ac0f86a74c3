/*
 * Produces the stylesheet in two passes. It applies client-managed.xslt to the pattern, then
 * applies client-server.xslt to that result. The proxy flag does not change the outcome.
 */
using System.Xml;

namespace ZalmeLin.TemplateManagement.DynamicXslt
{
	public class ClientManagedXsltFactory : AbstractDynamicXsltFactory
	{
		public ClientManagedXsltFactory(IContentBlockPattern pattern) : base(pattern)
		{
		}

		public static readonly string ClientStyleSheetFileName = "client-managed.xslt";

		protected override string ApplyTransformAlgorithm(XmlDocument patternStyleSheet, bool proxy)
		{
			string resultStyleSheet = Transform(patternStyleSheet, ClientStyleSheetFileName);
			// The first pass returns text, so it is parsed again to serve as input to the second
			// transform.
			patternStyleSheet = new XmlDocument();
			patternStyleSheet.LoadXml(resultStyleSheet);
			return Transform(patternStyleSheet, ClientServerXsltFactory.ClientServerStyleSheetFileName);
		}
	}
}
