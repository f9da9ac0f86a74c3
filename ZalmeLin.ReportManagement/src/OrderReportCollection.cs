/*
 * Builds the select queries for a list of OrderReport rows. It narrows them by placed date and,
 * unless ShowAll is set, also by archive flag and order state. Callers set MinDate, MaxDate,
 * FilterState, FilterIsArchived and ShowAll before asking for a query, and the filters only apply
 * when both dates are set. Besides the default query it offers a summary query filtered by date
 * only, an unfiltered query and a lookup by server id, all built on the base class's plain select.
 */
#region

using System;
using System.Diagnostics;
using System.Globalization;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement.Common;
using ZalmeLin.OrderManagement;
#endregion

namespace ZalmeLin.ReportManagement
{
    /// <summary>
    /// Class which is used to keep order collection while working with
    /// OrderManagement module
    /// </summary>
    public class OrderReportCollection : AbstractDbObjectEntity
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (OrderReportCollection));
        private OrderState orderState = OrderState.NotSelected;
        private bool isArchived = false;
        /// <summary>
        /// Both dates start at DateTime.MinValue, which the queries treat as not set.
        /// </summary>
        private DateTime minDate = DateTime.MinValue;
        private DateTime maxDate = DateTime.MinValue;
        private bool showAllStatuses = false;

        #region Construction

        public OrderReportCollection()
        {
        }

        #endregion

        #region Accobpared methods

        /// <summary>
        /// Names OrderReport by full type name as the row class of this collection.
        /// </summary>
        protected override string RowClassName
        {
            get { return (typeof (OrderReport).FullName); }
        }

        #endregion Accobpared methods

        [StorageAttributeState(StorageState.Included)]
        public OrderState FilterState
        {
            get { return orderState; }
            set { orderState = value; }
        }

        [StorageAttributeState(StorageState.Included)]
        public bool FilterIsArchived
        {
            get { return isArchived; }
            set { isArchived = value; }
        }

        /// <summary>
        /// Calls the base select directly, so no date, state or archive filter applies and only the
        /// server id is matched.
        /// </summary>
        public string ExistsQuery(int orderServerId)
        {
            return base.GetDefaultSelectQuery() + string.Format(" WHERE ServerId={0}", orderServerId);
        }

        public DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }

        public DateTime MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; }
        }

        protected override string GetDefaultSelectQuery()
        {
            
            // With either date left at MinValue no filter is added at all, not even the state
            // filter.
            if (minDate != DateTime.MinValue && maxDate != DateTime.MinValue)
            {
                string query;
                if (showAllStatuses)
                {
                    // Dates are written as hash-delimited month/day/year literals in the invariant
                    // culture, which drops any time of day. The upper bound is
                    // SafeAddDay(maxDate), compared with a strict less-than.
                    query = base.GetDefaultSelectQuery() +
                        string.Format(" WHERE (PlacedDate >= {0} AND PlacedDate < {1})",
                                      minDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture), DateTimeUtils.SafeAddDay(maxDate).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    Logger.Debug("DefaultSelectQuery {0}", query);
                    return query;
                }
                // Always true once the branch above has returned, so this is the path that filters
                // by a chosen state and archive flag.
                if (!showAllStatuses)
                {
                    // The state is written by its enum name inside quotes and the archive flag as
                    // True or False, grouped in parentheses before the date range.
                    query = base.GetDefaultSelectQuery() + " where (IsArchived=" + ((FilterIsArchived) ? "True" : "False") +
                            " and OrderState='" + FilterState + "' ) " +
                            string.Format(" AND PlacedDate >= {0} AND PlacedDate < {1}", minDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                                      DateTimeUtils.SafeAddDay(maxDate).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    Logger.Debug("DefaultSelectQuery {0}", query);
                    return query;
                }

            }
            return base.GetDefaultSelectQuery();
        }
        public string GetSummarySelectQuery()
        {
            if (minDate != DateTime.MinValue && maxDate != DateTime.MinValue)
            {
                // Applies the date range only; state, archive flag and ShowAll are ignored here.
                string query = base.GetDefaultSelectQuery() +
                    " where " + string.Format(" PlacedDate >= {0} AND PlacedDate < {1}",
                                minDate.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture), DateTimeUtils.SafeAddDay(maxDate).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                Logger.Debug("DefaultSelectQuery {0}", query);
                return query;
            }
            return base.GetDefaultSelectQuery();
        }
        /// <summary>
        /// Plain base query with no filters, whatever the properties hold.
        /// </summary>
        public string GetAllOrderQery()
        {
            return base.GetDefaultSelectQuery();
        }

        public bool ShowAll
        {
            get { return showAllStatuses; }
            set { showAllStatuses = value; }
        }
    }
}
