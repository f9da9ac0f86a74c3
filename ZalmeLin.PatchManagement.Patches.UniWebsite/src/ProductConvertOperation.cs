/*
 * Loads every product returned by the collection's selection query and converts its short and
 * feature descriptions through ConvertText.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.PatchManagement.Patches.UniWebsite
{
    public class ProductConvertOperation : AbstractConvertOperation
    {
        protected override void PerformOperation()
        {
            ProductCollection coll = new ProductCollection();
            // The query takes no parameters, hence the empty argument array, and the reader is
            // disposed once the rows are read.
            using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, coll.GetSelectedQuery(), new object[0]))
            {
                coll.Read(reader);
            }

            int idx = 0;
            foreach (Product product in coll)
            {
                bool wasUpdated = false;
                if (product.ShortDescription != string.Empty)
                {
                    product.ShortDescription = ConvertText(product.ShortDescription);
                    wasUpdated = true;
                }

                if (product.FeatureDescription != string.Empty)
                {
                    product.FeatureDescription = ConvertText(product.FeatureDescription);
                    wasUpdated = true;
                }

                // A product is saved only when at least one description was non-empty and
                // converted.
                if (wasUpdated)
                {
                    product.Save(true);
                }

                // Progress is reported for every product, converted or not, against the row count.
                this.NotifyProgress(string.Format("Product {0}", product.StockItemId), idx, coll.Rows.Count);
                idx++;
            }
        }
    }
}
