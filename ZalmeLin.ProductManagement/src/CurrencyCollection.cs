/*
 * Holds the Currency rows loaded through the framework's database entity base. ROW_CLASS_NAME
 * tells the base which type to create, and Currencies returns the loaded Rows.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class CurrencyCollection : AbstractDbObjectEntity {
        /// <summary>
        /// Assembly-qualified type name returned by RowClassName; it must match the Currency class
        /// and its assembly.
        /// </summary>
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.Currency, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        #region Constructors
        public CurrencyCollection() {
        }

        #endregion
        #region Public properties

        public IList Currencies {
            get {
                return Rows;
            }
        }

        protected override string RowClassName {
            get {
                return ROW_CLASS_NAME;
            }
        }

        #endregion
    }
}
