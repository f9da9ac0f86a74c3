/*
 * Loads Product rows and builds the SQL text used to select products. By default only products
 * whose selling type is the catalogue's normal or featured type are loaded, and ShowAllProducts
 * drops that filter. The other query builders start from the unfiltered base query and add their
 * own WHERE clause.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement {
    public class ProductCollection : AbstractDbObjectEntity {
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.Product, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
        private bool showAllProducts = false;

        public System.Collections.IEnumerator GetEnumerator() {
            return rows.GetEnumerator();
        }

        protected override string RowClassName {
            get {
                return ROW_CLASS_NAME;
            }
        }

        /// <summary>
        /// Example: with ShowAllProducts false and selling type ids 1 and 2, the base query gets "
        /// where (ProductSellingTypeId=1 or ProductSellingTypeId=2) ".
        /// </summary>
        protected override string GetDefaultSelectQuery() {
            if (showAllProducts) {
                return base.GetDefaultSelectQuery();
            }
            return base.GetDefaultSelectQuery() + " where (ProductSellingTypeId=" + Catalogue.NormalProductSellingTypeId + " or ProductSellingTypeId=" + Catalogue.FeaturedProductSellingTypeId + ") ";
        }

        public string GetSelectedQueryByIdArray(int[] id) {
            return base.GetDefaultSelectQuery() + ComposeConditions(id);
        }

        /// <summary>
        /// Appends "Id=n OR " for each id and then trims the last three characters. Example: {4, 7}
        /// gives " WHERE Id=4 OR Id=7 ".
        /// </summary>
        string ComposeConditions(int[] idArray) {
            StringBuilder result = new StringBuilder();
            result.Append(" WHERE ");
            foreach(int i in idArray) {
                result.Append(String.Format("Id={0} OR ", i));
            }
            if (idArray.Length > 0) {
                result.Remove(result.Length-3, 3);
            } else {
                result.Append("1=0 ");
            }
            return result.ToString();
        }

        #region Public properties

        [StorageAttributeState(StorageState.NotStorable)]
        public bool ShowAllProducts {
            get {
                return showAllProducts;
            }
            set {
                showAllProducts = value;
            }
        }
        #endregion

        /// <summary>
        /// Returns the base query without the selling-type filter, whatever ShowAllProducts is set
        /// to.
        /// </summary>
        public string GetSelectedQuery() {
            return base.GetDefaultSelectQuery();
        }

        /// <summary>
        /// Builds a lookup by stock item id. The base query is lowercased, and if the original text
        /// contains "where", the lowered copy is cut at that position before the new clause is
        /// added. Single quotes in the id are doubled and null becomes empty, so O'Neil is written
        /// as 'O''Neil'.
        /// </summary>
        public string GetProductByStockItemIdQuery(string stockItemId) {
            string allProductWithPossibleWhereExpression = base.GetDefaultSelectQuery().ToLower();
            int whereIndex = base.GetDefaultSelectQuery().IndexOf("where");
            if (whereIndex != -1) {
                allProductWithPossibleWhereExpression = 
                    allProductWithPossibleWhereExpression.Substring(0, whereIndex);
            }
            
            string selectQuery = allProductWithPossibleWhereExpression + " WHERE StockItemId = '" + (stockItemId ?? string.Empty).Replace("'", "''") + "'";
            return selectQuery;
        }
    }
}
