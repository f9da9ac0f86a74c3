/*
 * Turns one order element into a saved order. It starts the order on the shared writer and reads
 * the order's attributes. It then records shipping, grand and subtotal amounts as OrderTotal rows.
 * After that it hands the customer, the customer's address, the delivery address, each product and
 * each tax to their own handlers on the same Context. All of these write into the one OrderWriter
 * held by Context, so the order is saved and the writer reset only after every child handler has
 * finished. Errors are logged and rethrown to OrderHandler.
 */
using System;
using System.Xml.XPath;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.Integration.Orders {
    public class OrderDetailsHandler : AbstractHandler {
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));

        public OrderDetailsHandler(OrderParsingContext context) : base(context) { }

        protected override void PerformHandle() {
            try {
                // Insert runs before any code reads Writer.Order.Id, which the totals below and
                // CustomerHandler copy.
                Writer.Order.Insert();
                Writer.Order.IsDownload = true;
                Writer.Order.IsNew = true;
                // Names starting with @ select attributes of the order element. The names without
                // it, further down, select child elements.
                CopyProperty(Writer.Order, "ServerId", "@id");
                CopyProperty(Writer.Order, "PlacedDate", "@date");
                CopyProperty(Writer.Order, "PaymentMethodId", "@payment-method-id");
                CopyProperty(Writer.Order, "SspId", "@spp-id");
                CopyProperty(Writer.Order, "GrandTotal", "@total");
                // Dividing by 100 scales the raw value: an @total of 1250 becomes 12.5. The
                // shipping and subtotal values below are scaled the same way.
                Writer.Order.GrandTotal = Writer.Order.GrandTotal / 100.0d;

                OrderTotal orderTotal = new OrderTotal();
                orderTotal.Insert();
                orderTotal.OrderId = Writer.Order.Id;
                orderTotal.TotalTypeId = OrderCatalogue.OrderShippingTotalId;
                CopyProperty(orderTotal, "TotalValue", "@shipping-cost");
                orderTotal.TotalValue = orderTotal.TotalValue / 100.0d;
                Writer.AddTaxOrTotal(orderTotal);

                orderTotal = new OrderTotal();
                orderTotal.Insert();
                orderTotal.OrderId = Writer.Order.Id;
                orderTotal.TotalTypeId = OrderCatalogue.GrandTotalId;
                // This takes the already scaled GrandTotal, so no second division is applied here.
                orderTotal.TotalValue = Writer.Order.GrandTotal;
                Writer.AddTaxOrTotal(orderTotal);

                orderTotal = new OrderTotal();
                orderTotal.Insert();
                orderTotal.OrderId = Writer.Order.Id;
                orderTotal.TotalTypeId = OrderCatalogue.OrderSubTotalId;
                CopyProperty(orderTotal, "TotalValue", "@subtotal");
                orderTotal.TotalValue = orderTotal.TotalValue / 100.0d;
                Writer.AddTaxOrTotal(orderTotal);

                CopyProperty(Writer.Order, "TransactionId", "spp-transaction-id");
                CopyProperty(Writer.Order, "TransactionId", "spp-transaction-id");
                Writer.Order.SetProperty("ShippingMethodId", GetStringValue("shipping-method-id"));

                // The paths are relative to this order node, so each child handler reads only this
                // order's customer data.
                CustomerHandler customerHandler = new CustomerHandler(Context);
                customerHandler.HandleSingleNode(navigator, "customer");
                CustomerAddressHandler customerAddressHandler = new CustomerAddressHandler(Context);
                customerAddressHandler.HandleSingleNode(navigator, "customer/address");

                DeliveryAddressHandler deliveryAddressHandler = new DeliveryAddressHandler(Context);
                deliveryAddressHandler.HandleSingleNode(navigator, "customer/delivery-address");
                XPathNodeIterator it = navigator.Select("product-list/product");
                while (it.MoveNext()) {
                    ProductHandler productHandler = new ProductHandler(Context);
                    productHandler.Handle(it);
                }

                XPathNodeIterator tit = navigator.Select("tax-list/tax");
                while (tit.MoveNext()) {
                    TaxHandler taxHandler = new TaxHandler(Context);
                    taxHandler.Handle(tit);
                }
                // SaveOrder runs after all child handlers and ResetEntities after it, because the
                // next order handled with the same Context writes into the same writer.
                Writer.SaveOrder();
                Writer.ResetEntities();
            } catch (Exception e) {
                Logger.InfoException("OrderDetailsHandler.PerformHandle failed", e);
                throw;
            }
        }
    }
}
