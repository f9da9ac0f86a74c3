/*
 * Loads the totals of one order, filtered by OrderId, and builds queries for a single total type
 * of any order. The OrderId setter refreshes the default select so the filter follows the new id.
 * The per-type helpers start from the unfiltered base select and take their order id as an
 * argument, so they neither use nor change the stored OrderId.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement {
    public class OrderTotalCollection : AbstractDbObjectEntity {
        /// <summary>
        /// Defaults to 1 until OrderId is set.
        /// </summary>
        int orderId = 1;
    
        public OrderTotalCollection()
        {

        }
        protected override string RowClassName
        {
            get
            {
                return typeof(OrderTotal).FullName;
            }
        }

        protected override string GetDefaultSelectQuery()
        {
            return base.GetDefaultSelectQuery() + " where OrderId=" + orderId;
        }
        
        [StorageAttributeState(StorageState.ReadOnly)]
        public int OrderId
        {
            get { return orderId; }
            set
            {
                orderId = value;
                base.RefreshDefaultSelectQuery();
            }
        }

        /// <summary>
        /// Type ids come from OrderCatalogue: for order 7 the query ends in " WHERE OrderId=7 AND
        /// TotalTypeId=" followed by GrandTotalId.
        /// </summary>
        public string GetGrandTotalByIdQuery(int orderId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE OrderId={0} AND TotalTypeId={1}"
                                                            , orderId
                                                            , OrderCatalogue.GrandTotalId);
        }

        public string GetOrderSubTotalByIdQuery(int orderId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE OrderId={0} AND TotalTypeId={1}"
                                                            , orderId
                                                            , OrderCatalogue.OrderSubTotalId);
        }

        public string GetTaxTotalByIdQuery(int orderId) {
 	        return base.GetDefaultSelectQuery() + String.Format(" WHERE OrderId={0} AND TotalTypeId={1}"
                                                            , orderId
                                                            , OrderCatalogue.OrderTaxTotalId);
        }

        public string GetDeliveryChargeByIdQuery(int orderId) {
 	        return base.GetDefaultSelectQuery() + String.Format(" WHERE OrderId={0} AND TotalTypeId={1}"
                                                            , orderId
                                                            , OrderCatalogue.OrderShippingTotalId);
        }

        /// <summary>
        /// Uses type id 4 as written, together with a TaxTotalName equal to VAT; the single quotes
        /// are part of the argument string.
        /// </summary>
        public string GetVATByIdQuery(int orderId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE OrderId={0} AND TotalTypeId={1} AND TaxTotalName={2}"
                                                            , orderId
                                                            , 4
                                                            , "'VAT'");
        }

        /// <summary>
        /// Uses the same type id with any tax name except VAT. Rows whose TaxTotalName is NULL also
        /// fail the &lt;&gt; test in SQL, so they are left out.
        /// </summary>
        public string GetTaxesWithoutVATQuery(int orderId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE OrderId={0} AND TotalTypeId={1} AND TaxTotalName<>{2}"
                                                            , orderId
                                                            , 4
                                                            , "'VAT'");
        }
    }
}
