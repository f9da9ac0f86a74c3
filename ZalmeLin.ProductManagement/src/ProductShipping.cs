/*
 * Link row between a product and a shipping method, keyed by both ids; int.MinValue in an id means
 * no reference.
 */
namespace ZalmeLin.ProductManagement
{
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;
using System.Collections;

public class ProductShipping : ZalmeLin.ProductManagement.Common.DbRowEntity {

        protected int productId;
		
		public int ProductId {
			get {
				return productId;
			}
			set {
				productId = value;
			}
		}
        protected int shippingId;
		
		public int ShippingId {
			get {
				return shippingId;
			}
			set {
				shippingId = value;
			}
		}
	
/// <summary>
/// Not stored: the object is looked up from the active catalogue by id, and with no id the getter
/// returns a new empty Product rather than null.
/// </summary>
[StorageAttributeState(StorageState.NotStorable)]
	public Product Product {
		get {
			if (ProductId != int.MinValue) {
				return Catalogue.ActiveInstance.GetProductById(ProductId);
			} else {
				return new Product();
			}
		}
		// Setting null leaves the id at int.MinValue.
		set {
			ProductId = int.MinValue;
			if (value != null)
				ProductId = value.Id;
		}
	}
[StorageAttributeState(StorageState.NotStorable)]
	public Shipping Shipping {
		get {
			if (ShippingId != int.MinValue) {
				return Catalogue.ActiveInstance.GetShippingById(ShippingId);
			} else {
				return new Shipping();
			}
		}
		set {
			ShippingId = int.MinValue;
			if (value != null)
				ShippingId = value.Id;
		}
	}
/// <summary>
/// The two ids together form the key.
/// </summary>
public override IList GetPkNames() {

		ArrayList names = new ArrayList();
		
		names.Add("ProductId");
		names.Add("ShippingId");
		return names;
	}
}
}
