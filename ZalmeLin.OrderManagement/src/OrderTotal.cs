/*
 * Holds one total of an order, such as a tax or another total type, as a database row. For tax
 * totals the display name is the stored tax name; for all other totals it comes from
 * OrderCatalogue's total types.
 */
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.OrderManagement {
    public class OrderTotal :DbRowEntity {
        int id;
        int totalTypeId;
        double totalValue;
        int orderId;
        string taxTotalName;

        public OrderTotal()
        {

        }

         public override System.Collections.IList GetPkNames() {
            ArrayList retVal = new ArrayList(1);
            retVal.Add(typeof(OrderTotal).GetProperty("Id").Name);
            return retVal;
        }

        public int Id {
            get { return id; }
            set { id = value; }
        }

        public int TotalTypeId {
            get { return totalTypeId; }
            set { totalTypeId = value; }
        }

        public int OrderId {
            get { return orderId; }
            set { orderId = value; }
        }

        public double TotalValue {
            get { return totalValue; }
            set { totalValue = value; }
        }

        /// <summary>
        /// Compares the row's type id with the catalogue's tax total type id.
        /// </summary>
        public bool IsTaxTotal {
            get {
                return OrderCatalogue.OrderTaxTotalId == TotalTypeId;
            }
        }

        /// <summary>
        /// A tax total returns taxTotalName, which is null if it was never set. Any other total
        /// needs OrderCatalogue.ActiveInstance to be set and to know this TotalTypeId.
        /// </summary>
        public string TotalName {
            get {
                if(IsTaxTotal)
                    return taxTotalName;
                return OrderCatalogue.ActiveInstance.GetOrderTotalTypeById(TotalTypeId).Name;
            }
        }

        public string TaxTotalName {
            get {
                return taxTotalName;
            }
            set {
                taxTotalName = value;
            }
        }
    }
}
