/*
 * Holds ProductComponentPriceRule rows loaded by the framework's database entity base, which
 * creates each row from the type named in ROW_CLASS_NAME.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class ProductComponentPriceRuleCollection : AbstractDbObjectEntity {

        #region Constructors

        public ProductComponentPriceRuleCollection() { }

        #endregion

        protected override string RowClassName {
            get {
                return ROW_CLASS_NAME;
            }
        }

        /// <summary>
        /// Must match the ProductComponentPriceRule class and its assembly for rows to be created.
        /// </summary>
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductComponentPriceRule, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
    }
}
