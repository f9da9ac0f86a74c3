/*
 * Copies the delivery address from the customer/delivery-address node into the Shipping*
 * properties of Writer.Order rather than into the customer. This keeps it apart from the address
 * CustomerAddressHandler stores on the customer. The element names match those that handler reads,
 * each relative to the node this one runs on. Failures are logged and rethrown.
 */
using System.Xml.XPath;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Orders
{
    /// <summary>
    /// XPathNavigator value have to be "customer/delivery-address" node
    /// </summary>
    public class DeliveryAddressHandler : AbstractHandler
    {
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));

        public DeliveryAddressHandler(OrderParsingContext context) : base(context) { }

        protected override void PerformHandle()
        {
            try
            {
                CopyTextProperty(Writer.Order, "ShippingAddressLine1", "address-line-1", 255);
                CopyTextProperty(Writer.Order, "ShippingAddressLine2", "address-line-2", 255);
                CopyTextProperty(Writer.Order, "ShippingPostCode", "postcode", 100);
                CopyTextProperty(Writer.Order, "ShippingTown", "town", 50);
                CopyTextProperty(Writer.Order, "ShippingCounty", "county", 100);
                CopyTextProperty(Writer.Order, "ShippingCountry", "country-name", 100);
            }
            catch (System.Exception ex)
            {
                Logger.InfoException("DeliveryAddressHandler.PerformHandle failed", ex);
                throw;
            }
        }
    }
}
