/*
 * Holds one product line of an order as a database row, with its order and product ids, quantity,
 * stock item id, prices, options and category. ServerPrice and ServerPriceWithTax read and write
 * the same prices scaled by 100.
 */
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.OrderManagement
{
    public class OrderProduct :DbRowEntity
    {
        int id;
        int orderId;
        string name;
        int quantity;
        int productId;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other strings here.
        /// </summary>
        string stockItemId = "";
        double price;
        string productCategory;
        double priceWithTax;
        IList productOptions;

        public OrderProduct()
        {
        }

        /// <summary>
        /// Returns a one-item list holding "Id", read from the property by reflection. If Id is
        /// renamed, GetProperty returns null and this call throws.
        /// </summary>
        public override IList GetPkNames()
        {
            ArrayList retVal = new ArrayList(1);
            retVal.Add(typeof(OrderProduct).GetProperty("Id").Name);
            return retVal;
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

        public int ProductId
        {
            get { return productId; }
            set { productId = value; }
        }

        public int Quantity
        {
            get { return quantity; }
            set
            {
                    quantity = value;
            }
        }

        public string StockItemId
        {
            get { return stockItemId; }
            set { stockItemId = value; }
        }

        public string Name
        {
            get { return name; }
            set { 
              name = value;
            }
        }

        public double Price
        {
            get { return price; }
            set {
                    price = value;
            }
        }

        public double PriceWithTax {
            get { return priceWithTax; }
            set {
                    priceWithTax = value;
            }
        }

        [StorageAttributeState(StorageState.ReadOnly)]
        public IList ProductOptions {
            get { return productOptions; }
            set { productOptions = value; }
        }

        /// <summary>
        /// A view of Price scaled by 100: Price 12.5 reads as 1250, and writing 999 sets Price to
        /// 9.99, as a double, so small rounding differences are possible.
        /// </summary>
        [StorageAttributeState(StorageState.ReadOnly)]
        public double ServerPrice {
            get { return Price * 100; }
            set { Price = value / 100; }
        }

        /// <summary>
        /// Applies the same scaling by 100 to the taxed price.
        /// </summary>
        [StorageAttributeState(StorageState.ReadOnly)]
        public double ServerPriceWithTax {
            get { return PriceWithTax * 100; }
            set { PriceWithTax = value / 100; }
        }

        public string ProductCategory
        {
            get { return productCategory; }
            set { productCategory = value; }
        }
    }
}
