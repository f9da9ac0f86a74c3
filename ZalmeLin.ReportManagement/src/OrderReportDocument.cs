/*
 * Adds a line with the order period to the report header, and lines with the order count and total
 * value to the footer. These come on top of what ReportTemplate already writes. The dates and
 * totals are plain properties that are read when the header and footer are built, so they must be
 * set before then.
 */
using System;

using ZalmeLin.Framework;

namespace ZalmeLin.ReportManagement
{
    public class OrderReportDocument : ReportTemplate
    {
        /// <summary>
        /// Both bounds default to the moment the document is created.
        /// </summary>
        private DateTime fromDate = DateTime.Now;
        
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }

        private DateTime toDate = DateTime.Now;
        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        private int ordersCount = 0;
        public int OrdersCount
        {
            get { return ordersCount; }
            set { ordersCount = value; }
        }

        private double ordersValue = 0;
        public double OrdersValue
        {
            get { return ordersValue; }
            set { ordersValue = value; }
        }


        public OrderReportDocument()
        {
            
        }

        protected override void CreateReportHeader()
        {
            // The base header comes first, so the period line follows whatever the template adds.
            base.CreateReportHeader();

            string title = ResourceMgr.GetRS(GetType(), "order_report_from");
            string toStr = ResourceMgr.GetRS(GetType(), "to");

            string format = "{0} {1} {2} {3} {4} {5} \n";

            // Dates and times use the current culture's short formats, and the line ends with a
            // newline.
            string str = string.Format(format,
                                       title, fromDate.ToShortDateString(), fromDate.ToShortTimeString(),
                                       toStr, toDate.ToShortDateString(), toDate.ToShortTimeString());

            Header.Add(new DocumentString(str, TextAlignment.Left));
            
        }

        protected override void CreateReportFooter()
        {
            base.CreateReportFooter();

            // order total
            string totalOrders = ResourceMgr.GetRS(GetType(), "total_orders");
            // total value
            string totalOrdersValue = ResourceMgr.GetRS(GetType(), "total_orders_value");
            string format = "{0} {1}\n{2} {3}";

            // n2 gives two decimals with group separators, e.g. 1234.5 becomes 1,234.50 in an
            // English culture.
            string str = string.Format(format, totalOrders, ordersCount, totalOrdersValue,
                                       ordersValue.ToString("n2"));

            Footer.Add(new DocumentString(str, TextAlignment.Left));
        }
    }
}
