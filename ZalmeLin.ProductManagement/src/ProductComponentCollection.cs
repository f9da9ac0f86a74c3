/*
 * Loads ProductComponent rows and builds queries that select them from either side of the
 * relation. Unless SelectAll is set, the default query restricts rows to ProductId = :Id. The
 * named builders filter by parent or by component and can split component rows on whether
 * PriceRuleId is 0. When the parent product changes, every loaded row is pointed at it.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class ProductComponentCollection : AbstractDbObjectEntity {
        private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductComponent, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        protected override string RowClassName {
            get {
                return ROW_CLASS_NAME;
            }
        }

        private bool selectAll = false;

        #region Get select queries

        /// <summary>
        /// The :Id placeholder stays in the text as a named parameter for whatever runs the query
        /// to bind.
        /// </summary>
        protected override string GetDefaultSelectQuery() {
            if (!selectAll) {
                return base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
            }
            return base.GetDefaultSelectQuery();
        }

        /// <summary>
        /// Selects rows in which the given product is a component of others; the next two builders
        /// split these by PriceRuleId being 0 or not.
        /// </summary>
        public string ComponentSelectQuery(int productId) {
            return base.GetDefaultSelectQuery() + " WHERE ComponentId=" + productId;
        }

        public string OnlyComponentSelectQuery(int productId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE ComponentId={0} AND PriceRuleId=0", productId);
        }

        public string OnlySpecialOfferSelectQuery(int productId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE ComponentId={0} AND PriceRuleId<>0", productId);
        }

        public string GetComponentsSelectQuery(int productId) {
            return base.GetDefaultSelectQuery() + String.Format(" WHERE ProductId={0}", productId);
        }
        #endregion

        #region Public properties
        public bool SelectAll {
            get {
                return selectAll;
            }
            set {
                selectAll = value;
            }
        }
        #endregion

        /// <summary>
        /// Scans only the rows already loaded; no query is run.
        /// </summary>
        public bool HasComponent(Product product) {

            foreach (ProductComponent productComponent in rows) {
                if (productComponent.ComponentId == product.Id) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Points every loaded row at the parent's Id, so rows follow the parent when it gets a new
        /// Id. ParentEntity must be a Product, or the cast throws.
        /// </summary>
        protected override void AfterParentEntityChanged() {
            foreach (ProductComponent productComponent in rows) {
                productComponent.ProductId = ((Product)ParentEntity).Id;
            }
        }
    }
}
