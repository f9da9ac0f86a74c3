/*
 * Gives display text for list entries: product ids are resolved through Catalogue.ActiveInstance,
 * Product objects give their name, and other types give an error text with the type name.
 */
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.ProductManagement
{
	public class ProductListProductRender : ControlRender
	{
      public override string GetText(object obj)
      {
         if(obj is ProductListProduct)
         {
            int productId = ((ProductListProduct)obj).ProductId;
            Product product = Catalogue.ActiveInstance.GetProductById(productId);
            return product.Name;
         }
         if(obj is Product)
         {
            Product product = (Product)obj;
            return product.Name;
         }
         return "Invalid type. " + obj.GetType().FullName;
		}
	}
}
