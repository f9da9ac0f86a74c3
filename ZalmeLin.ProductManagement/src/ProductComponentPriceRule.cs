/*
 * A named price-rule row keyed by Id that carries the name of a support class as plain text.
 * ToString returns Name for display.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement {
    public class ProductComponentPriceRule : DbRowEntity {

        #region Variables

        protected int id;
        protected string name;
        protected string supportClassName;

        #endregion

        public ProductComponentPriceRule() {
        }

        #region Public propeties
        public int Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class loads or creates the named class.
        /// </summary>
        public string SupportClassName {
            get {
                return supportClassName;
            }
            set {
                supportClassName = value;
            }
        }
        #endregion

        public override IList GetPkNames() {
            ArrayList pkNames = new ArrayList(1);
            pkNames.Add("Id");
            return pkNames;
        }

        public override string ToString() {
            return Name;
        }
    }
}
