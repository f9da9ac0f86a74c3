/*
 * Copies the customer's address from the current XML node into Writer.Customer, with one
 * CopyTextProperty call per field. OrderDetailsHandler runs it on the order's customer/address
 * element, so each element name here is read relative to that node. Any failure is logged and then
 * rethrown to the caller.
 */
using System.Xml.XPath;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Orders
{
    public class CustomerAddressHandler : AbstractHandler
    {
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));

        public CustomerAddressHandler(OrderParsingContext context) : base(context) { }

        protected override void PerformHandle()
        {
            try
            {
                CopyTextProperty(Writer.Customer, "AddressLine1", "address-line-1", 255);
                CopyTextProperty(Writer.Customer, "AddressLine2", "address-line-2", 255);
                CopyTextProperty(Writer.Customer, "PostCode", "postcode", 100);
                CopyTextProperty(Writer.Customer, "Town", "town", 100);
                CopyTextProperty(Writer.Customer, "County", "county", 50);
                CopyTextProperty(Writer.Customer, "Country", "country-name", 100);
            }
            catch (System.Exception ex)
            {
                // throw; rethrows the same exception with its original stack trace, so the logging
                // here never swallows the error.
                Logger.InfoException("CustomerHandler.PerformHandle failed", ex);
                throw;
            }
        }
    }
}
