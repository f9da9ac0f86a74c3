/*
 * Single-pass factory: transforms the pattern stylesheet with the proxy or the plain client-server
 * stylesheet, depending on the flag.
 */
using System.Xml;

namespace ZalmeLin.TemplateManagement.DynamicXslt {
    public class ClientServerXsltFactory : AbstractDynamicXsltFactory {
        public ClientServerXsltFactory(IContentBlockPattern pattern)
            : base(pattern) {
        }

        /// <summary>
        /// These names are also used by the two managed factories for their second pass.
        /// </summary>
        public static readonly string ClientServerProxyStyleSheetFileName = "client-server-proxy.xslt";
        public static readonly string ClientServerStyleSheetFileName = "client-server.xslt";

        protected override string ApplyTransformAlgorithm(XmlDocument patternStyleSheet, bool proxy) {
            string xslt = proxy ? ClientServerProxyStyleSheetFileName : ClientServerStyleSheetFileName;
            return Transform(patternStyleSheet, xslt);
        }
    }
}
