/*
 * Fills Writer.Customer from the order's customer element. It links the customer to the current
 * order, builds a full name from the first and last names and mirrors it onto the order, then
 * copies the contact fields. OrderDetailsHandler runs this after calling Writer.Order.Insert.
 */
using System.Xml.XPath;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Orders
{
    public class CustomerHandler : AbstractHandler
    {
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));

        public CustomerHandler(OrderParsingContext context) : base(context) { }

        protected override void PerformHandle()
        {
            try
            {
                Writer.Customer.OrderId = Writer.Order.Id;
                string firstName = GetStringValue("first-name", 100);
                string lastName = GetStringValue("last-name", 100);
                // string.Format turns a null part into an empty string, so missing names give a
                // trailing or lone space rather than an error.
                Writer.Customer.FullName = string.Format("{0} {1}", firstName, lastName);
                // Example: a 30-character first name and a 25-character last name make 56
                // characters, which are cut to the first 50.
                if (Writer.Customer.FullName.Length > 50)
                {
                    Writer.Customer.FullName = Writer.Customer.FullName.Substring(0, 50);
                }
                // This is copied after truncation, so the order and the customer carry the same
                // name.
                Writer.Order.CustomerName = Writer.Customer.FullName;
                CopyTextProperty(Writer.Customer, "Phone", "phone", 50);
                CopyTextProperty(Writer.Customer, "Fax", "fax", 50);
                CopyTextProperty(Writer.Customer, "EMail", "email", 50);
                CopyTextProperty(Writer.Customer, "CompanyName", "company", 100);
            }
            catch (System.Exception ex)
            {
                Logger.InfoException("CustomerHandler.PerformHandle failed", ex);
                throw;
            }
        }
    }
}
