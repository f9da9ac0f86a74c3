/*
 * Holds statistics for one product as a database row: product id, a product count, a subtotal,
 * category, name and stock item id.
 */
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.OrderManagement
{
    public class PurchasedStatistics : DbRowEntity
    {
        int id;
        int productId;
        int productCount;
        double subtotal;
        string category;
        string name;
        string stockItemId;

        public PurchasedStatistics()
        {

        }

        public int Id {
            get { return id; }
            set { id = value;}
        }

        public int ProductId{
            get { return productId; }
            set { productId = value; }
        }

        public int ProductCount {
            get { return productCount; }
            set { productCount = value; }
        }

        /// <summary>
        /// Appends Id to the base's key list; the cast requires the base to return an ArrayList.
        /// </summary>
        public override System.Collections.IList GetPkNames() {
            ArrayList retVal = (ArrayList)base.GetPkNames();
            retVal.Add(typeof(PurchasedStatistics).GetProperty("Id").Name);
            return retVal;
        }

        public double Subtotal {
            get { return subtotal; }
            set { subtotal = value; }
        }

        public string Category {
            get { return category; }
            set { category = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string StockItemId {
            get { return stockItemId; }
            set { stockItemId = value; }
        }
    }
}
