/*
 * Loads order rows through the AbstractDbObjectEntity base and turns filter settings into the
 * WHERE clause of its default select query. Setting StateFilter, MinDate, MaxDate or ShowAll
 * stores the value and then calls RefreshDefaultSelectQuery. The GetDefaultSelectQuery override
 * reads those same fields to pick one of three clauses. ReadRowsCount runs the resulting
 * DefaultSelectQuery against the product catalogue's active connection. The public helpers that
 * return query strings start from the base select instead, so none of these filters apply to them.
 */
using System;
using System.Globalization;
using System.Data.SqlClient;
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement
{
    public class OrderCollection : AbstractDbObjectEntity {

        /// <summary>
        /// Starts at Placed, so a new collection asks for unarchived placed orders until
        /// StateFilter changes.
        /// </summary>
        private OrderState orderState = OrderState.Placed;
        /// <summary>
        /// DateTime.MinValue marks a bound as unset; HasDateTimeFilter treats the range as present
        /// once either bound differs from it.
        /// </summary>
        private DateTime minDate = DateTime.MinValue;
        private DateTime maxDate = DateTime.MinValue;
        private bool showAll = false;

        public OrderCollection()
        {
        }

        protected override string RowClassName
        {
            get { return typeof(Order).FullName; }
        }

        public bool HasDateTimeFilter {
            get {
                return minDate != DateTime.MinValue || maxDate != DateTime.MinValue;
            }
        }

        /// <summary>
        /// ShowAll takes precedence over every other filter and keeps only the PlacedDate range.
        /// Otherwise a date range is added to the state filter, and if there is no range the state
        /// filter stands alone. Dates are written month/day/year between # marks, using the
        /// invariant culture so the text does not depend on the machine's locale. If only one bound
        /// is set, the other stays MinValue and still enters the range. With ShowAll and no dates
        /// set, both bounds are MinValue's date, so the range is that single day.
        /// </summary>
        protected override string GetDefaultSelectQuery() {
 	        if(showAll) {
                return base.GetDefaultSelectQuery()

                                + " where (  PlacedDate >= " +
                                    minDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture)
                                + " AND PlacedDate <= " +
                                    maxDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture)
                                + " )";

            } else if (HasDateTimeFilter) {
                return base.GetDefaultSelectQuery()

                                + " where (IsArchived=" + (this.IsArchivedFilter ? "True" : "False") + " and OrderState='" + this.StateFilter + "'" +
                                " AND   PlacedDate >= " +
                                    minDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture)
                                + " AND PlacedDate <= " +
                                    maxDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture)
                                + " )";
            } else {
                // With the default state this gives " where (IsArchived=False and
                // OrderState='Placed' )", because the enum is written by its name.
                string filterQuery = " where (" + "IsArchived=" + (this.IsArchivedFilter ? "True" : "False") + " and OrderState='" + this.StateFilter + "'" + " )";
                return base.GetDefaultSelectQuery() + filterQuery;
            }
        }

        [StorageAttributeState(StorageState.ReadOnly)]
        public OrderState StateFilter {
            get {
                return orderState;
            }
            set {
                orderState = value;
                RefreshDefaultSelectQuery();
            }
        }

        /// <summary>
        /// Derived, not stored: it is true only when StateFilter is Archived, so archived orders
        /// are queried as IsArchived=True together with OrderState='Archived'.
        /// </summary>
        public bool IsArchivedFilter {
            get {
                return this.orderState == OrderState.Archived;
            }
        }

        /// <summary>
        /// Ignores every filter and matches on the server id alone.
        /// </summary>
        public string ExistsQuery(int orderServerId) {
            return base.GetDefaultSelectQuery() + string.Format(" WHERE ServerId={0}", orderServerId);
        }

        /// <summary>
        /// Selects orders that are not archived and whose state is Completed, Cancelled or
        /// Returned, whatever the collection's filters are.
        /// </summary>
        public string GetCanArhivedQuery() {
            return base.GetDefaultSelectQuery() + "WHERE (( IsArchived<>TRUE) AND (OrderState='Completed' OR OrderState='Cancelled' OR  OrderState='Returned'  ))";
        }

        /// <summary>
        /// Counts the rows of the filtered DefaultSelectQuery, with no parameters; the reader is
        /// disposed as soon as the count returns.
        /// </summary>
        public int ReadRowsCount() {
            using (DBReader dbReader = new DBReader(ProductManagement.Catalogue.ActiveInstance.Connection, DefaultSelectQuery, new object[] { })) {
                return dbReader.ReadRowsCount();
            }
        }

        public string SelectAllQuery() {
            return base.GetDefaultSelectQuery();
        }

        public string CheckDownloadDateFieldQuery() {
            // Matches only rows whose DownloadDate equals one fixed literal value.
            return base.GetDefaultSelectQuery() + "WHERE  DownloadDate = '4/13/2006 9:36:26 AM'";
        }

        public DateTime MinDate {
            get {
                return minDate;
            }
            set {
                minDate = value;
                RefreshDefaultSelectQuery();
            }
        }

        public DateTime MaxDate {
            get {
                return maxDate;
            }
            set {
                maxDate = value;
                RefreshDefaultSelectQuery();
            }
        }

        public bool ShowAll {
            get {
                return showAll;
            }
            set {
                showAll = value;
                RefreshDefaultSelectQuery();
            }
        }

        /// <summary>
        /// Removes the DownloadDate column from the unfiltered select list and leaves spaces in its
        /// place. It tries four spellings: with or without a space after the comma, and with or
        /// without brackets. A DownloadDate that is the first column has no leading comma, so it is
        /// kept.
        /// </summary>
        public string AlterSelectQuery() {
            string cmdSelect = base.GetDefaultSelectQuery().Replace(", DownloadDate", "   ");
            cmdSelect = cmdSelect.Replace(",DownloadDate", "   ");
            cmdSelect = cmdSelect.Replace(", [DownloadDate]", "   ");
            cmdSelect = cmdSelect.Replace(",[DownloadDate]", "   ");

            return cmdSelect;
        }

        public string GetDefaultQuery()
        {
            return base.GetDefaultSelectQuery();
        }
    }
}
