/*
 * Holds one chosen option of an order product line as a database row, linked to that line by
 * OrderProductId. It keeps the option's name, value and price, and ServerPrice exposes the price
 * scaled by 100.
 */
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.OrderManagement
{
    public class OrderProductOption : DbRowEntity
    {
        int id;
        int orderProductId;
        string name;
        string optionValue;
        double price;

        public OrderProductOption()
        {

        }

        /// <summary>
        /// Returns a single primary key, the name of the Id property taken by reflection.
        /// </summary>
        public override System.Collections.IList GetPkNames() {
            ArrayList retVal = new ArrayList(1);
            retVal.Add(typeof(OrderProductOption).GetProperty("Id").Name);
            return retVal;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int OrderProductId
        {
            get { return orderProductId; }
            set { orderProductId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string OptionValue
        {
            get { return optionValue; }
            set { optionValue = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// Price 3.5 reads as 350, and writing 350 sets Price back to 3.5.
        /// </summary>
        [StorageAttributeState(StorageState.ReadOnly)]
        public double ServerPrice {
            get { return Price * 100; }
            set { Price = value / 100; }
        }
    }
}
