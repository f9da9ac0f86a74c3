/*
 * Holds one kind of order total, an id and a name, as a database row.
 */
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.OrderManagement {
    public class OrderTotalType :DbRowEntity {
        int id;
        string name;

        public int Id {
            get { return id; }
            set { id = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Appends Id to the base's key list; the base must return an ArrayList or the cast throws.
        /// </summary>
        public override System.Collections.IList GetPkNames() {
            ArrayList retVal = (ArrayList)base.GetPkNames();
            retVal.Add(typeof(OrderTotalType).GetProperty("Id").Name);
            return retVal;
        }
    }
}
