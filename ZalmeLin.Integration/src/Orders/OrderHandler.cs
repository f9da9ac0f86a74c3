/*
 * Parses a downloaded orders document. Handle builds an XPathDocument from the input and passes
 * its root to HandleSingleNode. PerformHandle runs one OrderDetailsHandler for each order element
 * anywhere in the tree. All of those handlers share this Context and therefore one OrderWriter.
 */
using System.Xml.XPath;
using System.IO;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Orders {
    public class OrderHandler : AbstractHandler {
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(OrderHandler));

        public OrderHandler(OrderParsingContext context) : base(context) { }

        protected override void PerformHandle() {
            XPathNodeIterator it = navigator.Select("//order");
            while (it.MoveNext()) {
                OrderDetailsHandler orderDetailsHandler = new OrderDetailsHandler(Context);
                orderDetailsHandler.Handle(it);
            }
            // If no order was saved, a localized InfoException is thrown before NotifyAllDataLoad,
            // so listeners get no completion event. OrderLoader's catch then ends the dialog with
            // its error flag set.
            if (Writer.SavedOrderCount == 0) {
                throw new InfoException(ResourceMgr.GetRS(GetType(), "#orders_not_found"));
            }
            // Raises Context's AllDataLoad event, on which OrderLoader ends the dialog without
            // error; long.MinValue is the length passed in the event data.
            Context.NotifyAllDataLoad(long.MinValue);
            Writer.EndParsing();
        }
        /// <summary>
        /// Handles the stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void Handle(Stream stream) {
            Logger.Debug("Handle stream");
            XPathDocument doc = new XPathDocument(stream);
            HandleSingleNode(doc.CreateNavigator(), "/");
        }
        /// <summary>
        /// Handles the specified XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public void Handle(string xml) {
            XPathDocument doc = new XPathDocument(xml);
            HandleSingleNode(doc.CreateNavigator(), "/");
        }

    }
}
