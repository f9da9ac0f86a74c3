/*
 * Holds the tax rows of one product, links each row to a catalogue tax, and reads the rows through
 * a filtered query into a DataTable. The select query is limited to the parent product, and
 * SetFilter adds more column conditions, which ComposeQuery places before any ORDER BY.
 * CreateDataTable runs that query with FilterValues as parameters, loads the rows into this
 * collection and copies them into a table. GetCollectionItem and GetExternalItem map between Tax
 * entities and ProductTax rows by TaxId.
 */
using System;
using System.Collections;
using System.Data;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Gui;

namespace ZalmeLin.ProductManagement
{
    /// <summary>
    /// Summary description for ProductTaxCollection.
    /// </summary>
    public class ProductTaxCollection : AbstractDbObjectEntity
    {
        #region Consts

        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductTax, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        #endregion

        #region variables

        /// <summary>
        /// Column name to value pairs of the current filter. Empty means no filter is applied, and
        /// FilterColumns and FilterValues are both read from it.
        /// </summary>
        protected Hashtable lastFilter = new Hashtable();

        #endregion

        #region properties

        protected override string RowClassName
        {
            get { return ROW_CLASS_NAME; }
        }

        protected override string GetDefaultSelectQuery()
        {
            // Narrows the base query to the rows of one product. ComposeQuery looks for the
            // "ProductId = :" text to decide whether a filter column is already in the query.
            return base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
        }

        public Product Product
        {
            get
            {
                return (Product) ParentEntity;
            }
        }


        /// <summary>
        /// Finds the row for the given Tax by TaxId. When none exists and createIfNotExist is set,
        /// it returns a new ProductTax tied to that tax and to the parent product without adding it
        /// to the rows. Otherwise a missing row yields null.
        /// </summary>
        protected override IEntity GetCollectionItem(IEntity extenalItem, bool createIfNotExist, int index)
        {
            Tax tax = (Tax) extenalItem;
            ProductTax productTax = (ProductTax) SelectFirst(new DictionaryEntry("TaxId", tax.Id));

            if (productTax == null)
            {
                if (createIfNotExist)
                {
                    productTax = new ProductTax();
                    productTax.TaxId = tax.Id;
                    productTax.ProductId = Product.Id;
                    return productTax;
                }
            }

            return productTax;
        }

        protected override IEntity GetExternalItem(IEntity collectionItem)
        {
            ProductTax productTax = (ProductTax) collectionItem;
            // Resolves the row back to its Tax through the active catalogue.
            return Catalogue.ActiveInstance.GetTaxById(productTax.TaxId);
        }

        protected override void AfterParentEntityChanged()
        {
            // Keeps ProductId on every loaded row equal to the Id of the parent product after the
            // parent changes.
            foreach (ProductTax row in rows)
            {
                row.ProductId = ((Product)ParentEntity).Id;
            }
        }

        #endregion
        
        #region Operations

        public DataTable CreateDataTable()
        {
            using (WaitCursor wait = new WaitCursor())
            {
                // The query is built before the reader opens so that its parameter names line up
                // with FilterValues, which is read in the same order.
                string query = ComposeQuery();
                DataTable dataTable = null;

                using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, query, FilterValues))
                {
                    reader.ReadData(this);
                    // Shapes the empty table from a blank row. Each loaded row is then written
                    // into a new DataRow.
                    reader.GetEmptyDataTable(ref dataTable, CreateEmptyRow());
                    foreach (AbstractDbRowEntity row in Rows)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        reader.WriteData(dataRow, row);
                        dataTable.Rows.Add(dataRow);
                    }
                }

                return dataTable;
            }
        }

        /// <summary>
        /// Building query taking into account filter.
        /// </summary>
        private string ComposeQuery()
        {
            // Example: with the default query "... WHERE ProductId = :Id" and a filter on TaxId,
            // the query already contains "where", so " AND " is used. TaxId is added as " TaxId =
            // :TaxId AND", the trailing " AND" is cut, and the query ends "... WHERE ProductId =
            // :Id AND  TaxId = :TaxId".
            string query = DefaultSelectQuery;

            if (IsFilterApplied)
            {
                string whereStr = "";
                if (query.ToLower().IndexOf("where") == -1)
                {
                    whereStr += " WHERE ";
                }
                else
                {
                    whereStr += " AND ";
                }

                foreach (string columnName in FilterColumns)
                {
                    // A column already compared in the query is not added twice. The check matches
                    // "name = :" ignoring case.
                    string columnNameLower = String.Format("{0} = :", columnName);
                    if (query.ToLower().IndexOf(columnNameLower.ToLower()) == -1)
                    {
                        whereStr += " " + columnName + " = :" + columnName + " AND";
                    }
                }

                // Drops the four characters of the trailing " AND".
                whereStr = whereStr.Substring(0, whereStr.Length - 4);

                int index = query.ToLower().IndexOf("order by");
                if (index == -1)
                {
                    query += whereStr;
                }
                else
                {
                    // Splices the conditions in front of ORDER BY so the ordering clause stays
                    // last.
                    string firstPart = query.Substring(0, index - 1) + " " + whereStr;
                    firstPart += " " + query.Substring(index, query.Length - index);
                    query = firstPart;
                }
            }

            return FixOrderWithWhereSelectBug(query);
        }

        public object GetFilterColumnValue(string filterColumnName)
        {
            return lastFilter[filterColumnName];
        }

        protected string GetFilterAsString()
        {
           string filterStr = "";
           foreach (string clmName in FilterColumns)
           {
              // Each pair is written as name=value followed by " AND ". The stored value has
              // ToString called on it, so every filter column needs a non-null value here.
              filterStr += clmName + "=" + GetFilterColumnValue(clmName).ToString() + " AND ";
           }

           if (filterStr.Length > 0)
              filterStr = filterStr.Substring(0, filterStr.Length - 4);
           return filterStr;
        }
	
        public bool IsFilterApplied
        {
            get { return (lastFilter.Count > 0); }
        }

        public virtual void ClearFilter()
        {
            lastFilter.Clear();
        }

        /// <summary>
        /// Replaces the whole filter. The two arrays must have the same length or BaseException is
        /// thrown. A repeated name makes Hashtable.Add throw, which leaves only the pairs added
        /// before it.
        /// </summary>
        public virtual void SetFilter(string[] filterColumnNames, object[] filterColumnValues)
        {
            if (filterColumnNames.Length != filterColumnValues.Length)
                throw new BaseException("Can't set filter with different param names and values");

            ClearFilter();

            for (int i = 0; i < filterColumnNames.Length; i++)
            {
                lastFilter.Add(filterColumnNames[i], filterColumnValues[i]);
            }
        }

        public string[] FilterColumns
        {
            get
            {
                string[] columnNames = new string[lastFilter.Keys.Count];
                // Fills the array from the last slot backwards. FilterValues does the same, and a
                // Hashtable enumerates Keys and Values in matching order, so the name at each
                // index pairs with the value at that index.
                int index = lastFilter.Keys.Count - 1;
                foreach (string columnName in lastFilter.Keys)
                {
                    columnNames[index] = columnName;
                    index--;
                }
                return columnNames;
            }
        }

        public object[] FilterValues
        {
            get
            {
                object[] columnValues = new object[lastFilter.Keys.Count];
                int index = lastFilter.Keys.Count - 1;
                foreach (object columnValue in lastFilter.Values)
                {
                    columnValues[index] = columnValue;
                    index--;
                }
                return columnValues;
            }
        }

        public virtual void SetFilter(string filterColumn, object filterValue)
        {
            // A null value or an empty name is ignored, and any existing filter stays in place
            // instead of being cleared.
            if (filterValue == null || filterColumn == string.Empty)
                return;

            SetFilter(new string[] {filterColumn}, new object[] {filterValue});
        }

        #endregion
    }
}
