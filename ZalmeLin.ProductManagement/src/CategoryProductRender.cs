/*
 * Supplies text, images, children and parents for a tree of categories and products, and hides
 * products that the chosen mode says must not be offered. The constructor picks the mode. The
 * default mode shows all products. The Product overload hides that product, its existing
 * components and any product that has components. The product-list overload hides products already
 * in that list and featured products. Ids to hide are collected once, at construction, into
 * listProductIds, and GetChildren and HasChild filter each category's children through
 * GetFakeChildes.
 */
using System;
using System.Collections;

using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework;

using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement
{
    public class CategoryProductRender : ControlRender
    {
        private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(CategoryProductRender));
        private enum ModeCategoryProductRender
        {
            Default,
            IsComponent,
            IsFeature,
        }
        /// <summary>
        /// Ids read at construction from the component or list entries; it stays empty in default
        /// mode, so nothing is hidden by id there.
        /// </summary>
        private ArrayList listProductIds;
        private Product currentProcessedProduct;

        private ModeCategoryProductRender mode;

        public CategoryProductRender()
        {
            mode = ModeCategoryProductRender.Default;
            listProductIds = new ArrayList();
        }

        public CategoryProductRender(Product product)
            : this()
        {
            mode = ModeCategoryProductRender.IsComponent;
            currentProcessedProduct = product;
            // Each component entry contributes its ComponentId, so a product whose components have
            // ids 7 and 9 yields the list {7, 9}.
            InitProductIds(product.ProductComponentCollection, "ComponentId");
        }

        public CategoryProductRender(int productListId)
            : this()
        {
            mode = ModeCategoryProductRender.IsFeature;
            Catalogue catalogue = Catalogue.ActiveInstance;
            ProductListProductCollection col= catalogue.GetProductListProductCollectionById(productListId);
            // The catalogue's ActiveInstance is read only here, so later changes to that product
            // list are not reflected in listProductIds.
            InitProductIds(col, "ProductId");
        }

        private void InitProductIds(IEnumerable productListProducts, string propertyName)
        {
            listProductIds.Clear();
            IEnumerator enu=productListProducts.GetEnumerator();
            while(enu.MoveNext())
            {
                // Each entry must be an IEntity whose named property converts to an int; otherwise
                // the cast or Convert.ToInt32 throws.
                int id = Convert.ToInt32(((IEntity)enu.Current).GetProperty(propertyName));
                listProductIds.Add(id);
            }
        }

        public override string GetText(object obj)
        {
            // Returned unchanged for anything that is neither a Category nor a Product.
            string text = "Invalid cast - " + obj.ToString();
            if (obj is Category)
            {
                Category cat = (Category)obj;
                text = cat.Name;
            }

            if (obj is Product)
            {
                Product product = (Product)obj;
                text = product.Name;
            }
            return text;
        }

        private bool IsFeatured(object item)
        {
            bool isFeatured = false;
            if (item is Product)
            {
                Product product = (Product)item;
                Catalogue catalogue = Catalogue.ActiveInstance;
                IList features = catalogue.FeaturedProductsList.ProductsInListCollection.Rows;
                isFeatured = features.Contains(product);
            }
            return isFeatured;
        }

        private bool ItHasComponents(object item)
        {
            bool hasComponents = false;
            if (item is Product)
            {
                Product product = (Product)item;
                if (product.ProductComponentCollection != null && product.ProductComponentCollection.Rows != null)
                {
                    hasComponents = product.ProductComponentCollection.Rows.Count > 0;
                }
            }
            return hasComponents;
        }


        /// <summary>
        /// Returns the products to hide. In default mode nothing matches, because
        /// currentProcessedProduct is null and listProductIds is empty. Categories are never
        /// hidden.
        /// </summary>
        private ArrayList GetFakeChildes(IList list)
        {
            ArrayList fakeLinks = new ArrayList();
            foreach (object obj in list)
            {
                if (obj is Product)
                {
                    Product product = (Product)obj;
                    if ((currentProcessedProduct != null && product.Id == currentProcessedProduct.Id)
                        || listProductIds.Contains(product.Id)
                        || (mode == ModeCategoryProductRender.IsComponent && ItHasComponents(product))
                        || (mode == ModeCategoryProductRender.IsFeature && IsFeatured(product)))
                    {
                        fakeLinks.Add(obj);
                    }
                }
            }
            return fakeLinks;
        }

        public override IEnumerable GetChildren(object obj)
        {
            // Non-category nodes get the shared empty list, so they have no children and nothing
            // is removed from it.
            IList list = obj is Category ? ((Category)obj).GetChildrenCategoryAndProduct() : CollectionUtils.EmptyArrayList;
            ArrayList fakeLinks = GetFakeChildes(list);
            foreach (object o in fakeLinks)
            {
                // The hidden items are collected first and removed afterwards, so GetFakeChildes
                // never enumerates a list that is being modified.
                list.Remove(o);
            }
            Logger.Debug("GetChildren For {0}, Children count {1}", obj, list.Count);
			// This guard keeps the per-child loop from running when debug logging is off.
			if (Logger.IsDebugEnabled)
			{
				foreach (object child in list)
				{
					Logger.Debug("Child {0}", child);
				}
			}
            return list;
        }

        public override object GetParentObject(object obj)
        {
            Logger.Debug("GetParentObject For {0}", obj);
            if (obj is Category)
            {
                Category cat = (Category)obj;
                return cat.ParentCategory;
            }
            else
            {
                // Anything that is not a Category is cast to Product, so objects of any other type
                // throw InvalidCastException.
                Product product = (Product)obj;
                return product.Category;

            }
        }

        public override int GetImageIndex(object obj)
        {
            // Categories use image 0 and every other object uses image 1.
            return (obj is Category) ? 0 : 1;
        }

        public override bool GetCanHasChild(object obj)
        {
            return (obj is Category) || base.GetCanHasChild(obj);
        }

        public override bool HasChild(object obj)
        {
            IList list = obj is Category ? ((Category)obj).GetChildrenCategoryAndProduct() : CollectionUtils.EmptyArrayList;
            ArrayList fakeLinks = GetFakeChildes(list);
            // True when at least one child survives filtering; for example, 3 children with all 3
            // hidden gives false.
            return list.Count != fakeLinks.Count;
        }
    }
}
