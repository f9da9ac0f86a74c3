/*
 * Collection entity of Region rows. It only names its row class through RowClassName, and loading
 * and saving are left to AbstractDbObjectEntity.
 */
using System;

using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
    /// <summary>
    /// Summary description for RegionCollection.
    /// </summary>
    public class RegionCollection : AbstractDbObjectEntity
    {
        #region Constructor 

        public RegionCollection(): base()
        {
        }

        #endregion

        #region Consts

        /// <summary>
        /// Assembly-qualified type name of the row class, Region.
        /// </summary>
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.Region, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        #endregion

        #region Properties

        protected override string RowClassName
        {
            get { return ROW_CLASS_NAME; }
        }

        #endregion

    }
}
