/*
 * Holds MeasureUnit rows loaded through the framework's database entity base. ROW_CLASS_NAME tells
 * the base which type to create, and MeasureUnits returns the loaded Rows.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class MeasureUnitCollection : AbstractDbObjectEntity {
        /// <summary>
        /// Assembly-qualified type name; it must match the MeasureUnit class and its assembly for
        /// rows to be created.
        /// </summary>
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.MeasureUnit, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        #region Constructors

        public MeasureUnitCollection() {
        }
        #endregion
        #region Public properties
        public IList MeasureUnits {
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
