/*
 * Holds one product row for reports, mapped to the "Product" db object and keyed by "Id". Besides
 * its stored values, it looks up values through ProductManagement.Catalogue.ActiveInstance. It
 * resolves a category name when the category id is set, and it returns a Brand object for the
 * brand id. The monitoring flag is stored as an int and also exposed as a Product.MonitoringType.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.ReportManagement
{
    /// <summary>
    /// Summary description for ProducctReport.
    /// </summary>
    public class ProductReport : DbRowEntity
    {
        #region fields

        private string stockItemId;
        private string name;
        private int brandId;
        private int quantity;
        private double weight;
        private double price;
        private bool showOnWeb;
        private int isMonitoredItem;
        private int minQuantityInStock;
        private int id;
        private int categoryId;
        /// <summary>
        /// Starts empty and only changes when a nonzero category id is set.
        /// </summary>
        private string categoryName = "";

        #endregion fields

        public ProductReport()
        {
            
        }

        public override IList GetPkNames()
        {
            IList pks = new ArrayList();
            pks.Add("Id");
            return pks;
        }

        protected override string GetDbObject()
        {
            return "Product";
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int CategoryId
        {
            get { return categoryId; }
            set 
            { 
                categoryId = value;
                // Zero skips the lookup and keeps the earlier name, so setting the id back to 0
                // does not clear CategoryName.
                if (value != 0)
                {
                    categoryName = ((ProductManagement.Catalogue.ActiveInstance.GetCategoryById(value)).Name);
                }
            }
        }

        [ExtraDataColumnVisibilityStateAttribute(ExtraDataColumnVisibilityState.Visible)]
        public string CategoryName
        {
            get { return categoryName; }
        }

        public string StockItemId
        {
            get { return stockItemId; }
            set { stockItemId = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public int MinQuantityInStock
        {
            get { return minQuantityInStock; }
            set { minQuantityInStock = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        public int IsMonitoredItem
        {
            get { return isMonitoredItem; }
            set { isMonitoredItem = value; }
        }

        public int BrandId
        {
            get { return brandId; }
            set { brandId = value; }
        }

        public Brand Brand
        {
            get
            {
                // A BrandId equal to its default value means no brand, which returns the
                // not-selected Brand instead of a catalogue lookup.
                return BrandId != (int)GetDefaultValue("BrandId")
                           ? ProductManagement.Catalogue.ActiveInstance.GetBrandById(BrandId)
                           : Brand.GetNotSelected();
            }
        }

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public bool ShowOnWeb
        {
            get { return showOnWeb; }
            set { showOnWeb = value; }
        }

        [StorageAttributeState(StorageState.Included)]
        public Product.MonitoringType IsMonitoredItemTyped
        {
            // Shares the isMonitoredItem field with IsMonitoredItem and casts both ways, so
            // setting either one changes the other.
            get { return (Product.MonitoringType) isMonitoredItem; }
            set { isMonitoredItem = (int) value; }
        }

        
    }
}
