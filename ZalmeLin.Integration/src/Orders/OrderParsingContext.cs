/*
 * Holds the shared state for one parse. It owns the single OrderWriter that every handler writes
 * through and re-raises the writer's OrderSaved and OrderCountLoaded events as its own, with a
 * null sender. Callers such as OrderLoader therefore subscribe here and never reach the writer.
 * AllDataLoad is raised only by an explicit NotifyAllDataLoad call.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.Integration.Orders {
    public class OrderParsingContext {
        public event AllDataLoadHandler AllDataLoad;
        public event OrderSavedHandler OrderSaved;
        public event OrderCountLoadedHandler OrderCountLoaded;

        private OrderWriter writer = new OrderWriter();

        public OrderParsingContext() {
            writer.OrderSaved += new OrderSavedHandler(writer_OrderSaved);
            writer.OrderCountLoaded += new OrderCountLoadedHandler(writer_OrderCountLoaded);
        }

        public void NotifyAllDataLoad(long loadedDataLength) {
            // Each raise checks for null first, because an event with no subscribers is null.
            if (AllDataLoad != null) {
                AllDataLoad(this, new AllDataLoadEventArgs(loadedDataLength));
            }
        }

        public OrderWriter Writer {
            get { return writer; }
        }

        private void writer_OrderSaved(object sender, OrderSavedEventArgs e) {
            if (OrderSaved != null) {
                OrderSaved(null, e);
            }
        }

        private void writer_OrderCountLoaded(object sender, OrderCountLoadedEventArgs e) {
            if (OrderCountLoaded != null) {
                OrderCountLoaded(null, e);
            }
        }
    }
}
