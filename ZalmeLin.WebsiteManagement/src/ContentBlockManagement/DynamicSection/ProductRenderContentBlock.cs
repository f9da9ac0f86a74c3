/*
 * Renders a single product as XML, including its thumbnail through an aggregated
 * ImageContentBlock. The product is identified by ProductId, where -1 means none, and is loaded
 * lazily from the active catalogue on the first read of CurrentProduct. SetCurrentProduct assigns
 * a product directly and keeps the id in step with it. ProductListContentBlock reuses one
 * instance, calling SetCurrentProduct and then DataToXml for each product.
 */
#region

using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;
using ZalmeLin.Framework.CommonUtils;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection
{
	public class ProductRenderContentBlock : ContentBlock
	{
		/// <summary>
		/// Sentinel id for no product; CurrentProduct looks up only ids above zero, so this value
		/// never reaches the catalogue.
		/// </summary>
		private const int ProductHardcoreId = -1;

		private int productId;
		private Product currentProduct;
		private ImageContentBlock productImageBlock;

		public ProductRenderContentBlock()
		{
			this.ProductId = ProductHardcoreId;
			this.productImageBlock = (ImageContentBlock)CreateAggregatedBlock(typeof(ImageContentBlock));
		}

		public int ProductId
		{
			get { return productId; }
			set
			{
				productId = value;
				// Changing the id discards the cached product, so the next CurrentProduct read
				// reloads it.
				currentProduct = null;
			}
		}
		public Product CurrentProduct
		{
			get
			{
				if (currentProduct == null)
				{
					// A lookup that returns null goes through SetCurrentProduct, which resets
					// ProductId to -1, so later reads do not query the catalogue again.
					SetCurrentProduct(ProductId > 0 ? Catalogue.ActiveInstance.GetProductById(ProductId) : null);
				}
				return currentProduct;
			}
		}

		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement xmlElementThis = base.DataToXml(context);

			if (this.CurrentProduct == null)
			{
				return xmlElementThis;
			}

			if (this.CurrentProduct != null)
			{
			    xmlElementThis.AppendTextElement("name", this.CurrentProduct.Name);
				xmlElementThis.AppendTextElement("quantity", this.CurrentProduct.Quantity.ToString());
				xmlElementThis.AppendTextElement("stock-item-id", this.CurrentProduct.StockItemId);
				xmlElementThis.AppendTextElement("product-id", this.CurrentProduct.Id.ToString());
				xmlElementThis.AppendBoolElement("for-sale", CurrentProduct.ForSale);
				string price = this.CurrentProduct.Price.ToString();
				xmlElementThis.AppendTextElement("price", price);
				// old-price is the sum of the component products' prices, so a product without
				// components reports 0. For example, components priced 4.5 and 5.5 give 10.
				double oldPrice = 0;
				foreach(Product childProduct in CurrentProduct.ProductComponentProducts)
					oldPrice += childProduct.Price;
				xmlElementThis.AppendTextElement("old-price", oldPrice.ToString());
				xmlElementThis.AppendHtml("short-description", this.CurrentProduct.ShortDescription, context);
				xmlElementThis.AppendHtml("featured-description", this.CurrentProduct.FeatureDescription, context);

				{
					ProductImage image = this.CurrentProduct.ProductImageCollection.ThumbnailImage;
					// The shared image block is reconfigured on every call; a product without a
					// thumbnail gets an empty ImageId.
					this.productImageBlock.ImageId = image != null ? image.ImageId : string.Empty;
					this.productImageBlock.PatternName = "thumbnail-image";
					xmlElementThis.AppendElement(this.productImageBlock.DataToXml(context));
				}
			}

			return xmlElementThis;
		}

		public void SetCurrentProduct(Product product)
		{
			this.currentProduct = product;
			if (product != null)
			{
				this.productId = product.Id;
			}
			else
			{
				productId = ProductHardcoreId;
			}
		}
	}
}
