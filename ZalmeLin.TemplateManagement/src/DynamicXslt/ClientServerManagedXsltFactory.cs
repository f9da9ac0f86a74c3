/*
 * Runs client-managed.xslt over the pattern first, then a second pass. The second pass uses the
 * proxy or the plain client-server stylesheet, depending on the flag.
 */
using System.Xml;

namespace ZalmeLin.TemplateManagement.DynamicXslt {
    public class ClientServerManagedXsltFactory : AbstractDynamicXsltFactory {
        public ClientServerManagedXsltFactory(IContentBlockPattern pattern)
            : base(pattern) {
        }

        protected override string ApplyTransformAlgorithm(XmlDocument patternStyleSheet, bool proxy) {
            string resultStyleSheet = Transform(patternStyleSheet, ClientManagedXsltFactory.ClientStyleSheetFileName);
            patternStyleSheet = new XmlDocument();
            // The first pass's output is parsed back into a document for the second transform.
            patternStyleSheet.LoadXml(resultStyleSheet);

            // When proxy is true, client-server-proxy.xslt is used; otherwise client-server.xslt.
            string xslt = proxy ? ClientServerXsltFactory.ClientServerProxyStyleSheetFileName : ClientServerXsltFactory.ClientServerStyleSheetFileName;
            return Transform(patternStyleSheet, xslt);
        }
    }
}
