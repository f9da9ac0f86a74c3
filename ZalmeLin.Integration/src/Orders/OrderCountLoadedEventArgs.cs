/*
 * Event data carrying an order count, which OrderParsingContext relays from OrderWriter's
 * OrderCountLoaded event to its own subscribers.
 */
using System;

namespace ZalmeLin.Integration.Orders {
    public class OrderCountLoadedEventArgs : EventArgs {
        private int orderCount;

        public OrderCountLoadedEventArgs(int orderCount) {
            this.orderCount = orderCount;
        }

        public int OrderCount {
            get { return orderCount; }
            set { orderCount = value; }
        }
    }
}
