/*
 * Builds queries over the purchase statistics rows: the top five by product count, or the rows of
 * one product.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement
{
    public class PurchasedStatisticsCollection : AbstractDbObjectEntity
    {
        public PurchasedStatisticsCollection()
        {

        }

        protected override string RowClassName
        {
            get
            {
                return typeof(PurchasedStatistics).FullName;
            }
        }

        /// <summary>
        /// Upper-cases the whole query, including any quoted text, then inserts TOP 5 after every
        /// SELECT, so a subquery would get it too. The rows are then ordered by ProductCount,
        /// highest first.
        /// </summary>
        public string Get5MostSelectQuery() {
            string retVal = GetDefaultSelectQuery().ToUpper();
            retVal = retVal.Replace("SELECT", " SELECT TOP 5 ");

            return retVal + " ORDER BY ProductCount DESC ";
        }

        /// <summary>
        /// Appends a ProductId condition; for 12 the query ends in "WHERE ProductId = 12".
        /// </summary>
        public string GetPurchasedStatisticsSelectQuery(int productId) {
            string query = String.Format("{0} WHERE ProductId = {1}"
                            , GetDefaultSelectQuery()
                            , productId
                            );

            return query;
        }
    }
}
