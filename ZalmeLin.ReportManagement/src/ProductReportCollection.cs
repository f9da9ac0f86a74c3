/*
 * Builds the select for ProductReport rows, keeping only products whose selling type is the
 * catalogue's normal or featured one.
 */
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ReportManagement
{
    /// <summary>
    /// Summary description for ProductReportCollection.
    /// </summary>
    public class ProductReportCollection : AbstractDbObjectEntity
    {
        public ProductReportCollection()
        {
            
        }

        #region Accobpared methods

        protected override string RowClassName
        {
            get { return (typeof(ProductReport).FullName); }
        }

        protected override string GetDefaultSelectQuery()
        {
            // Both selling type ids are read from the catalogue each time the query is built.
            return base.GetDefaultSelectQuery() +
                string.Format(" where (ProductSellingTypeId={0} or ProductSellingTypeId={1}) ",
                              ProductManagement.Catalogue.NormalProductSellingTypeId,
                              ProductManagement.Catalogue.FeaturedProductSellingTypeId);
        }

        #endregion Accobpared methods
    }
}
