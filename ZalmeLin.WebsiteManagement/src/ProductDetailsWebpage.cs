/*
 * A page with a fixed path that shows one product, taken from the "product-id" query parameter.
 * int.MinValue means that no product is selected. BeforeNavigate stores the parsed id. RefreshData
 * hands the matching catalogue product to the page's "product-details" block.
 * BeforeCanonicalPreview clears the selection, so the preview shows no specific product.
 */
using ZalmeLin.Framework.Relations;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection;

namespace ZalmeLin.WebsiteManagement
{
	public class ProductDetailsWebpage : Webpage 
	{
		public static readonly string FixedPath = "ProductDetails";

		public static readonly string ProductIdParamName = "product-id";
		
		#region Ctor

		public ProductDetailsWebpage()
		{
		}		
		#endregion
		
		#region Relations
		[IgnoreStoring]
		public int CurrentProductId
		{
			get { return currentProductId; }
			set {currentProductId = value;}
		}
		private int currentProductId = int.MinValue;
		#endregion

		#region Public 
		public override void BeforeNavigate(System.Collections.IDictionary queryParams)
		{
			// int.MinValue is passed as the fallback, so the page can tell "no product" apart from
			// any real id.
			this.CurrentProductId = 	Webpage.ParseIntParam (queryParams, ProductIdParamName , int.MinValue);
			base.BeforeNavigate (queryParams);
		}
		

		public override void BeforeCanonicalPreview()
		{
			base.BeforeCanonicalPreview ();
			// The content is forced to change only when a product was selected, so repeated
			// canonical previews cost nothing extra.
			if (CurrentProductId != int.MinValue)
			{
				CurrentProductId = int.MinValue;
				ForceContentChanged ();
			}
		}

		public override string Path
		{
			get { return FixedPath; }
		}
		protected override void RefreshData()
		{
			base.RefreshData ();
			// The cast assumes that the content has a "product-details" block of this type.
			ProductDetailsContentBlock productContentBlock = (ProductDetailsContentBlock)Content.FindContentBlockByPatternName("product-details");			
			productContentBlock.Product = this.CurrentProduct;
		}

		public Product CurrentProduct
		{
			get
			{
				// Zero and negative ids, including the int.MinValue marker, give null without
				// querying the catalogue.
				if (this.CurrentProductId <= 0)
					return null;

				return Catalogue.ActiveInstance.GetProductById (this.CurrentProductId);
			}			
		}

		#endregion

		

	}
}
