/*
 * Event data carrying an order number. OrderLoader advances its dialog once for each such event
 * relayed by OrderParsingContext.
 */
using System;

namespace ZalmeLin.Integration.Orders {
    public class OrderSavedEventArgs : EventArgs {
        private int orderNumber;

        public OrderSavedEventArgs(int orderNumber) {
            this.orderNumber = orderNumber;
        }

        public int OrderNumber {
            get { return orderNumber; }
            set { orderNumber = value; }
        }
    }
}
