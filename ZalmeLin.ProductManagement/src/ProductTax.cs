/*
 * Tax settings of one product for one tax, keyed by ProductId and TaxId, with an IsApplied flag;
 * the Product and Tax properties resolve the ids through the active catalogue, int.MinValue
 * meaning none.
 */
namespace ZalmeLin.ProductManagement
{
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;
using System.Collections;

public class ProductTax : AbstractTax {

        protected int productId;
		
		public int ProductId {
			get {
				return productId;
			}
			set {
				productId = value;
			}
		}
        protected int taxId;
		
		public int TaxId {
			get {
				return taxId;
			}
			set {
				taxId = value;
			}
		}
	
[StorageAttributeState(StorageState.NotStorable)]
	public Product Product {
		get {
			if (ProductId != int.MinValue) {
				return Catalogue.ActiveInstance.GetProductById(ProductId);
			} else {
				return new Product();
			}
		}
		set {
			ProductId = int.MinValue;
			if (value != null)
				ProductId = value.Id;
		}
	}
/// <summary>
/// Setting null stores int.MinValue, and reading then gives a new empty Tax, never null.
/// </summary>
[StorageAttributeState(StorageState.NotStorable)]
	public Tax Tax {
		get {
			if (TaxId != int.MinValue) {
				return Catalogue.ActiveInstance.GetTaxById(TaxId);
			} else {
				return new Tax();
			}
		}
		set {
			TaxId = int.MinValue;
			if (value != null)
				TaxId = value.Id;
		}
	}

public override IList GetPkNames() {

		// Capacity two for the two key names.
		ArrayList names = new ArrayList(2);

        names.Add("ProductId");
        names.Add("TaxId");

        return names;
	}

private bool isApplied;

		public bool IsApplied {
            get
            {
                return isApplied;
            }
            set
            {
                isApplied = value;
            }
		}

	/// <summary>
	/// Narrows the base query to one row; the named parameters :productId and :taxId must be bound
	/// for it to run.
	/// </summary>
	protected override string GetDefaultSelectQuery() {
		return base.GetDefaultSelectQuery() + " WHERE ProductID=:productId AND TaxId=:taxId";
	}
}
}
