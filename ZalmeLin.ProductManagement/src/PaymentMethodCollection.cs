/*
 * Holds PaymentMethod rows for the framework's database entity base, which creates each row from
 * the type named in ROW_CLASS_NAME.
 */
using System;
using System.Data.OleDb;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement {
    public class PaymentMethodCollection : AbstractDbObjectEntity {
        protected override string RowClassName {
            get {
                return ROW_CLASS_NAME;
            }
        }

        /// <summary>
        /// Assembly-qualified name of PaymentMethod; it must stay in step with that class.
        /// </summary>
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.PaymentMethod, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        public PaymentMethodCollection() {
        }
    }
}
