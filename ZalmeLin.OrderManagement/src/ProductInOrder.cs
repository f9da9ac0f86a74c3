/*
 * Holds one product of an order as a database row: order id, stock item id, name, quantity and
 * price. Unlike OrderProduct, it has no tax price, no options and no price scaled by 100.
 */
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.OrderManagement {
    public class ProductInOrder :DbRowEntity {
        int id;
        int orderId;
        string name;
        string stockItemId;
        double price;
        int quantity;

        public ProductInOrder()
        {

        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        public string StockItemId
        {
            get { return stockItemId; }
            set { stockItemId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// Adds Id to the base key list; the cast fails unless the base returns an ArrayList.
        /// </summary>
        public override System.Collections.IList GetPkNames() {
            ArrayList retVal = (ArrayList)base.GetPkNames();
            retVal.Add(typeof(ProductInOrder).GetProperty("Id").Name);
            return retVal;
        }
    }
}
