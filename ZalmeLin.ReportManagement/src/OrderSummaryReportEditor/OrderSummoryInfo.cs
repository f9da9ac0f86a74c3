/*
 * Accumulates totals and counts across a stream of orders: one Handle call per order, then reads
 * through the properties, with Reset between passes. Money totals are summed per total type from
 * each order's total rows. Order counts are kept per payment-method id and per order state, and
 * the grand total is summed from the orders themselves.
 */
using System;

using ZalmeLin.Framework;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.ReportManagement.OrderSummaryReportEditor
{
	public class OrderSummoryInfo
	{
		private double grandTotal = 0.0;
		/// <summary>
		/// Keyed by total type id. ProductTotal, TaxTotal and DeliveryTotal each read one key.
		/// </summary>
		private DoubleHash orderTotals = new DoubleHash();
		private IntHash paymentMethodsCount = new IntHash();
		private IntHash orderStatesCount = new IntHash();

		public OrderSummoryInfo()
		{
			Reset();
		}

		/// <summary>
		/// Makes one GetOrderTotals catalogue call per order. Each hash entry is read, added to and
		/// written back, so values grow across calls until Reset.
		/// </summary>
		public void Handle(Order order)
		{
			// The grand total comes from each order's own GrandTotal, not from the per-type order
			// total rows.
			grandTotal += order.GrandTotal;

			OrderTotalCollection orderTotalCollection = OrderCatalogue.ActiveInstance.GetOrderTotals(order.Id);
			int count = orderTotalCollection.Rows.Count;
			for (int i = 0; i < count; i++)
			{
				OrderTotal orderTotal = (OrderTotal)orderTotalCollection.Rows[i];
				orderTotals[orderTotal.TotalTypeId] = orderTotals[orderTotal.TotalTypeId] + orderTotal.TotalValue;
			}

			// Each order adds one to its payment-method bucket and one to its state bucket, so the
			// counts in each hash add up to the number of orders handled.
			paymentMethodsCount[order.PaymentMethodId] = paymentMethodsCount[order.PaymentMethodId] + 1;
			orderStatesCount[order.OrderStateTyped] = orderStatesCount[order.OrderStateTyped] + 1;
		}

		public int PlacedOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.Placed];
			}
		}

		public int InProgressOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.InProgress];
			}
		}

		public int DispatchedOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.Dispatched];
			}
		}

		public int CompletedOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.Completed];
			}
		}

		public int ReturnedOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.Returned];
			}
		}

		public int CancelledOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.Cancelled];
			}
		}

		public int ArchivedOrdersCount
		{
			get
			{
				return orderStatesCount[OrderState.Archived];
			}
		}

		public double DeliveryTotal
		{
			get
			{
				return orderTotals[OrderCatalogue.OrderShippingTotalId];
			}
		}

		public double ProductTotal
		{
			get
			{
				return orderTotals[OrderCatalogue.OrderSubTotalId];
			}
		}

		public double TaxTotal
		{
			get
			{
				return orderTotals[OrderCatalogue.OrderTaxTotalId];
			}
		}

		public double GrandTotal
		{
			get
			{
				return grandTotal;
			}
		}

		public int CreditCardOnlinePaymentMethodsCount
		{
			get
			{
				return paymentMethodsCount[OrderCatalogue.PayByCreditCardOnlineId];
			}
		}

		public int CardPhonePaymentMethodsCount
		{
			get
			{
				return paymentMethodsCount[1];
			}
		}

		public int PostalOrderPaymentMethodsCount
		{
			get
			{
				return paymentMethodsCount[2];
			}
		}

		public int FaxPaymentMethodsCount
		{
			get
			{
                return paymentMethodsCount[3];
			}
        }

        /// <summary>
        /// Clears all four accumulators. The constructor and every summary rebuild call this before
        /// any orders are handled.
        /// </summary>
        public void Reset()
        {
            this.grandTotal = 0;

            this.orderTotals.Reset();
            this.paymentMethodsCount.Reset();
            this.orderStatesCount.Reset();
            
        }
	}
}
