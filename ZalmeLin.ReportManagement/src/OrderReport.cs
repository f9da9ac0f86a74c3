/*
 * Holds one order row for reports, mapped to the "Order" db object with "Id" as its key. Stored
 * values come through plain properties. Payment method name, subtotal, taxes and delivery charges
 * are not stored: each is computed on every read by asking OrderCatalogue.ActiveInstance, using
 * the order id or the payment method id. The order state is kept as an enum but exposed as a
 * string, so text from storage or a form is parsed back into the enum.
 */
#region

using System;
using System.Collections;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;
using ZalmeLin.ProductManagement;

#endregion

namespace ZalmeLin.ReportManagement
{
    /// <summary>
    /// Summary description for OrderReport.
    /// </summary>
    public class OrderReport : EntityWithName
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(OrderReport));

        #region Fields

        protected int id;
        private DateTime placedDate;

        private OrderManagement.OrderState orderState;
        private int paymentMethodId;
        private int shippingMethodId;
        private string paymentTransaction;
        private int serverId;
        private bool isDownload;
        private double grandTotal;
        private string customerName;
        private bool isArchived;
        /// <summary>
        /// Defaults to a single space rather than null, so TransactionId does not start out null.
        /// </summary>
        protected string transactionId = " ";

        #endregion fields

        #region construct

        public OrderReport()
            :
                base()
        {
            transactionId = " ";
        }

        #endregion construct

        public int ServerId
        {
            get { return serverId; }
            set { serverId = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime PlacedDate
        {
            get { return placedDate; }
            set { placedDate = value; }
        }

        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        [StorageAttributeState(StorageState.Included)]
        public bool IsDownload
        {
            get { return isDownload; }
            set { isDownload = value; }
        }

        public string TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }
        }

        /// <summary>
        /// Round-trips through the enum: the getter's text, such as "NotSelected", parses back to
        /// the same member.
        /// </summary>
        public string OrderState
        {
            get { return orderState.ToString(); }
            set
            {
                try
                {
                    // Empty input maps to NotSelected. This Enum.Parse overload is case-sensitive,
                    // so a name that matches no member throws and is handled below.
                    orderState = StringUtils.IsEmpty(value)
                                     ? OrderManagement.OrderState.NotSelected
                                     :
                                         (OrderManagement.OrderState)Enum.Parse(typeof(OrderManagement.OrderState), value);
                }
                catch (Exception e)
                {
                    // Bad text never escapes the setter: the state falls back to NotSelected and
                    // only a warning is logged.
                    orderState = OrderManagement.OrderState.NotSelected;
                    Logger.WarnException("public string OrderState", e);
                }
            }
        }

        public int PaymentMethodId
        {
            get { return paymentMethodId; }
            set { paymentMethodId = value; }
        }

        /// <summary>
        /// Single key column "Id", matching the Id property.
        /// </summary>
        public override IList GetPkNames()
        {
            IList pks = new ArrayList(1);
            pks.Add("Id");
            return pks;
        }

        [ExtraDataColumnVisibilityStateAttribute(ExtraDataColumnVisibilityState.Visible)]
        public string PaymentMethodName
        {
            // Looked up on every read, so the name follows whatever the active catalogue holds at
            // that moment.
            get { return OrderCatalogue.ActiveInstance.GetPaymentMethodById(paymentMethodId).Name; }
        }

        [ExtraDataColumnVisibilityStateAttribute(ExtraDataColumnVisibilityState.Visible)]
        public double ProductSubtotal
        {
            // Subtotal, taxes and delivery charges are each fetched from the active catalogue by
            // this order's id on every read, not kept in a field.
            get { return OrderCatalogue.ActiveInstance.GetSubTotalByID(id); }
        }


        [ExtraDataColumnVisibilityStateAttribute(ExtraDataColumnVisibilityState.Visible)]
        public double Taxes
        {
            get { return OrderCatalogue.ActiveInstance.GetTaxTotalByID(id); }
        }

        [ExtraDataColumnVisibilityStateAttribute(ExtraDataColumnVisibilityState.Visible)]
        public double DeliveryCharges
        {
            get { return OrderCatalogue.ActiveInstance.GetDeliveryChargesByID(id); }
        }

        [StorageAttributeState(StorageState.Included)]
        public string ShippingMethodName
        {
            get
            {
                return null;
            }
        }

        public int ShippingMethodId
        {
            get { return shippingMethodId; }
            set { shippingMethodId = value; }
        }

        public string PaymentTransaction
        {
            get { return paymentTransaction; }
            set { paymentTransaction = value; }
        }

        [StorageAttributeState(StorageState.Included)]
        public Array AllOrderState
        {
            // Builds a fresh array of every OrderState member on each read.
            get { return Enum.GetValues(typeof(OrderManagement.OrderState)); }
        }

        public override string ToString()
        {
            // Shows only the server id, with a leading space, e.g. serverId 42 gives " 42".
            return string.Format(" {0}", serverId);
        }

        public double GrandTotal
        {
            get { return grandTotal; }
            set { grandTotal = value; }
        }

        /// <summary>
        /// Names the storage object this row maps to.
        /// </summary>
        protected override string GetDbObject()
        {
            return "Order";
        }      

        public bool IsArchived
        {
            get { return isArchived; }
            set { isArchived = value; }
        }        
    }
}
