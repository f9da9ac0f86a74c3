/*
 * Models a catalogue product as a database row entity: plain fields for stock data, price and
 * descriptions, plus child collections for taxes, shipping, options, images and components. Ids
 * are stored, while Category, Brand and MeasureUnit are not stored and resolve through
 * Catalogue.ActiveInstance on each read. Default values serve as not-selected markers. Validation
 * combines mandatory, unique and range checks, and derived properties compute tax, stock alerts
 * and Y/N flags.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.ProductManagement
{
	public class Product : EntityWithNameIdAndImages
	{
		#region Fields

		private string stockItemId;
		private int categoryId;
		private int brandId;
		private int measureUnitId;
		private int quantity;
		private double weight;
		private int deliveryTime;
		private double price;
		private bool showOnWeb;
		private string shortDescription;
		private string featureDescription;
		private int minQuantityInStock;
		private int isMonitoredItem;
		private ProductTaxCollection selectedTaxes;
		private ProductShippingCollection selectedShipping;
		private ProductOptionCollection selectedOption;
		private ProductImageCollection selectedImages;
		private int quantityInProduct = 1;
		private ProductComponentPriceRule productComponentPriceRule;
		private int productSellingTypeId;
		private bool forSale = true;

		private ProductComponentCollection productComponents;
		private IList productComponentProducts;
		private string productSellingType;
		#endregion

		/// <summary>
		/// Starts each product with the active catalogue's price rule of id 0, so a catalogue must
		/// be active before a Product is constructed.
		/// </summary>
		public Product()
		{
			this.productComponentPriceRule = ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetProductComponentPriceRuleById(0);
		}

		#region Properties

		public string StockItemId
		{
			get
			{
				return stockItemId;
			}
			set
			{
				stockItemId = value;
			}
		}

		public int CategoryId
		{
			get
			{
				return categoryId;
			}
			set
			{
				categoryId = value;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public Category Category
		{
			get
			{
				// Looked up on every read, so the result always follows the current CategoryId.
				return ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetCategoryById(CategoryId);
			}
			set
			{
				// Resets to the default first, so assigning an empty value clears the old id
				// instead of keeping it.
				CategoryId = (int)GetDefaultValue("CategoryId");
				if (ObjectUtils.NotEmpty(value))
				{
					CategoryId = value.Id;
				}
			}
		}

		public int BrandId
		{
			get
			{
				return brandId;
			}
			set
			{
				brandId = value;
			}
		}

		public bool ForSale
		{
			get { return forSale; }
			set { forSale = value; }
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public Brand Brand
		{
			get
			{
				// An id still at its default returns the Brand.GetNotSelected object instead of a
				// catalogue lookup.
				if (BrandId == (int)GetDefaultValue("BrandId"))
				{
					return ZalmeLin.ProductManagement.Brand.GetNotSelected();
				}

				return ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetBrandById(BrandId);
			}
			set
			{
				BrandId = (int)GetDefaultValue("BrandId");
				if (ObjectUtils.NotEmpty(value))
				{
					BrandId = value.Id;
				}
			}
		}

		public int MeasureUnitId
		{
			get
			{
				return measureUnitId;
			}
			set
			{
				measureUnitId = value;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public MeasureUnit MeasureUnit
		{
			get
			{
				if (MeasureUnitId == (int)GetDefaultValue("MeasureUnitId"))
				{
					return ZalmeLin.ProductManagement.MeasureUnit.GetNotSelected();
				}
				return ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetMeasureUnitById(MeasureUnitId);
			}
			set
			{
				MeasureUnitId = (int)GetDefaultValue("MeasureUnitId");
				if (ObjectUtils.NotEmpty(value))
				{
					MeasureUnitId = value.Id;
				}
			}
		}

		public int Quantity
		{
			get
			{
				return quantity;
			}
			set
			{
				quantity = value;
			}
		}

		public double Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}

		public int DeliveryTime
		{
			get
			{
				return deliveryTime;
			}
			set
			{
				deliveryTime = value;
			}
		}

		public double Price
		{
			get
			{
				return price;
			}
			set
			{
				price = value;
			}
		}

		public bool ShowOnWeb
		{
			get
			{
				return showOnWeb;
			}
			set
			{
				showOnWeb = value;
			}
		}

		public string ShortDescription
		{
			get
			{
				return shortDescription;
			}
			set
			{
				shortDescription = value;
			}
		}

		public string FeatureDescription
		{
			get
			{
				return featureDescription;
			}
			set
			{
				featureDescription = value;
			}
		}

		public int MinQuantityInStock
		{
			get
			{
				return minQuantityInStock;
			}
			set
			{
				minQuantityInStock = value;
			}
		}

		public int IsMonitoredItem
		{
			get
			{
				return isMonitoredItem;
			}
			set
			{
				isMonitoredItem = value;
			}
		}

		public char MonitorStockLevel
		{
			get
			{
				char result = 'D';
				// DefaultCatalogueSettings gives 'D', NotMonitored gives 'N', and any other stored
				// int gives 'Y'. For example, 1 gives 'Y' and 0 gives 'N'.
				if (isMonitoredItem != (int)MonitoringType.DefaultCatalogueSettings) result = isMonitoredItem == (int)MonitoringType.NotMonitored ? 'N' : 'Y';
				return result;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public MonitoringType IsMonitoredItemTyped
		{
			get
			{
				// Cast without a range check, so a stored int outside the enum yields an unnamed
				// MonitoringType value.
				return (MonitoringType)isMonitoredItem;
			}
			set
			{
				isMonitoredItem = (int)value;
			}
		}

		public Tax[] AvailableTaxes
		{
			get
			{
				return ZalmeLin.ProductManagement.Catalogue.ActiveInstance.AllTaxes;
			}
		}

		public ProductTaxCollection ProductTaxCollection
		{
			get
			{
				return selectedTaxes;
			}
			set
			{
				selectedTaxes = value;
			}
		}

		public void UpdateProductTax(IEnumerable newTaxes)
		{
			// Passes the new taxes to the base child-collection update under the property name
			// ProductTaxCollection, using the active catalogue's connection.
			UpdateChildCollection("ProductTaxCollection", newTaxes, Catalogue.ActiveInstance.Connection, false);
		}

		public ProductOptionCollection ProductOptionCollection
		{
			get
			{
				return selectedOption;
			}
			set
			{
				selectedOption = value;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public ProductOption[] Options
		{
			get
			{
				return (ProductOption[])ProductOptionCollection.GetItemsAsArray(typeof(ProductOption));
			}
			set
			{
				// Stamps each option with this product's Id before replacing the collection's
				// items.
				foreach (ProductOption option in value)
				{
					option.ProductId = Id;
				}
				ProductOptionCollection.SetItems(value);
			}
		}

		public ProductImageCollection ProductImageCollection
		{
			get
			{
				return selectedImages;
			}
			set
			{
				selectedImages = value;
			}
		}

		public Shipping[] AvailableShippings
		{
			get
			{
				return Catalogue.ActiveInstance.AllShippings;
			}
		}

		public ProductShippingCollection ProductShippingCollection
		{
			get
			{
				return selectedShipping;
			}
			set
			{
				selectedShipping = value;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public Shipping[] Shippings
		{
			get
			{
				// The array is sized by LiveRowCount and filled only from rows not marked Deleted,
				// so it relies on LiveRowCount counting exactly those rows.
				Shipping[] result = new Shipping[ProductShippingCollection.LiveRowCount];
				int index = 0;
				foreach (ProductShipping shippingRow in ProductShippingCollection.Rows)
				{
					if (shippingRow.Status != EntityStatus.Deleted)
					{
						result[index] = shippingRow.Shipping;
						index++;
					}
				}
				return result;
			}
			set
			{
				bool found;
				// First pass marks for deletion each existing row whose Shipping is absent from
				// the new array.
				foreach (ProductShipping shippingRow in ProductShippingCollection.Rows)
				{
					found = false;
					foreach (Shipping shipping in value)
					{
						if (shipping.Equals(shippingRow.Shipping))
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						shippingRow.Delete();
					}
				}

				bool isNew;
				ProductShipping newRow;

				// Second pass adds a row for each shipping with no live matching row; isNew
				// becomes true when such a row exists, and then nothing is added. With old {A,B}
				// and new {B,C}, A is deleted, B is kept and a row for C is added.
				foreach (Shipping shipping in value)
				{
					isNew = false;
					foreach (ProductShipping shippingRow in ProductShippingCollection.Rows)
					{
						if (shippingRow.Status != EntityStatus.Deleted && shippingRow.Shipping.Equals(shipping))
						{
							isNew = true;
						}
					}
					if (!isNew)
					{
						newRow = new ProductShipping();
						newRow.ShippingId = shipping.Id;
						newRow.ProductId = Id;
						ProductShippingCollection.Rows.Add(newRow);
					}
				}
			}
		}

		#endregion

		#region AbstractDbRowEntity Members

		public override IList GetPkNames()
		{
			// Adds Id to the keys the base class reports.
			ArrayList pkNames = (ArrayList)base.GetPkNames();
			pkNames.Add("Id");
			return pkNames;
		}

		protected override bool IsMandatory(string name)
		{
			// Names are compared case-insensitively, so "price" and "PRICE" are both mandatory.
			// Names the base class marks mandatory stay mandatory.
			return (
				name.ToLower() == "StockItemId".ToLower() ||
				name.ToLower() == "CategoryId".ToLower() ||
				name.ToLower() == "Quantity".ToLower() ||
				name.ToLower() == "Weight".ToLower() ||
				name.ToLower() == "DeliveryTime".ToLower() ||
				name.ToLower() == "Price".ToLower() ||
				name.ToLower() == "MinQuantityInStock".ToLower() ||
				base.IsMandatory(name)
				);
		}

		public override void Validate()
		{
			// Base checks run first, followed by the duplicate StockItemId check, ranges from zero
			// up to the CommonConstraints maximums, the option count and string lengths.
			base.Validate();

			CommonConstraints.ValidateDuplicateKey(
				this,
				"StockItemId",
				StockItemId,
				string.Format(ResourceMgr.GetRS(Assembly.GetAssembly(GetType()), "#Product_check_duplicate_id"), StockItemId),
				Id.ToString());

			CommonConstraints.ValidateRangeInt(this, "Quatity", Quantity, 0, CommonConstraints.ProductQuantityMax);
			CommonConstraints.ValidateRangeDouble(this, "Weight", Weight, 0, CommonConstraints.ProductWeightMax);
			CommonConstraints.ValidateRangeInt(this, "Delivery Time", DeliveryTime, 0, CommonConstraints.ProductDeliveryTimeMax);
			CommonConstraints.ValidateRangeDouble(this, "Online Price", Price, 0, CommonConstraints.PriceMax);
			CommonConstraints.ValidateRangeInt(this, "Lowest Stock Level", MinQuantityInStock, 0, CommonConstraints.ProductMinQuantityInStockMax);
			CommonConstraints.ValidateCollection(this, "Options", Options, CommonConstraints.ProductOptionsTotalCount);

			CommonConstraints.ValidateString(this, "Id", StockItemId, CommonConstraints.ProductStockItemIdLengthMax);
			// A long Name fails validation only for normal products. For special offers it is cut
			// to ProductNameLengthMax instead, so Validate can change the data. If the maximum
			// were 50, a 60-character name would keep its first 50 characters.
			if (!IsSpesialOffer)
			{
				CommonConstraints.ValidateString(this, "Name", Name, CommonConstraints.ProductNameLengthMax);
			}
			else if (Name.Length > CommonConstraints.ProductNameLengthMax)
			{
				this.Name = Name.Substring(0, CommonConstraints.ProductNameLengthMax);
			}

			CommonConstraints.ValidateString(this, "Short Description", ShortDescription, CommonConstraints.HtmlDescriptionLengthMax);
			CommonConstraints.ValidateString(this, "Feature Description", FeatureDescription, CommonConstraints.HtmlDescriptionLengthMax);
		}

		protected override object CreateDefaultValue(string name)
		{
			// Matched case-insensitively. Numeric fields default to zero, and the three ids to
			// int.MinValue as a not-selected marker. ShowOnWeb and ForSale default to true,
			// IsMonitoredItem to DefaultCatalogueSettings, and other names go to the base.
			if (name.ToLower() == "Quantity".ToLower())
			{
				return 0;
			}
			if (name.ToLower() == "Weight".ToLower())
			{
				return 0;
			}
			if (name.ToLower() == "CategoryId".ToLower())
			{
				return int.MinValue;
			}
			if (name.ToLower() == "MeasureUnitId".ToLower())
			{
				return int.MinValue;
			}
			if (name.ToLower() == "BrandId".ToLower())
			{
				return int.MinValue;
			}
			if (name.ToLower() == "DeliveryTime".ToLower())
			{
				return 0;
			}
			if (name.ToLower() == "Price".ToLower())
			{
				return 0;
			}
			if (name.ToLower() == "MinQuantityInStock".ToLower())
			{
				return 0;
			}
			if (name.ToLower() == "ShowOnWeb".ToLower())
			{
				return true;
			}
			if (name.ToLower() == "ForSale".ToLower())
			{
				return true;
			}
			if (name.ToLower() == "IsMonitoredItem".ToLower())
			{
				return MonitoringType.DefaultCatalogueSettings;
			}

			return base.CreateDefaultValue(name);
		}

		#endregion

		#region Object interface redefinition

		public override string ToString()
		{
			// Stock id A12 with name Chair gives "A12-Chair".
			return string.Format("{0}-{1}", StockItemId, Name);
		}

		#endregion

		#region Product Components

		public ProductComponentCollection ProductComponentCollection
		{
			get
			{
				return productComponents;
			}
			set
			{
				// Dropping the cached component list makes the next read rebuild it from the new
				// collection.
				productComponents = value;
				productComponentProducts = null;
			}
		}

		public IList ProductComponentProducts
		{
			get
			{
				// Built lazily and cached: each live component row loads its product from the
				// catalogue and copies in the row's quantity and price rule. The cache is cleared
				// only by the ProductComponentCollection setter, so later row edits are not
				// reflected until then.
				if (productComponentProducts == null)
				{
					Catalogue catalogue = Catalogue.ActiveInstance;
					ArrayList componentList = new ArrayList(productComponents.Rows.Count);
					foreach (ProductComponent component in productComponents.Rows)
					{
						if (component.Status != EntityStatus.Deleted)
						{
							Product componentProduct = catalogue.GetProductById(component.ComponentId);
							componentProduct.QuantityInProduct = component.QuantityInProduct;
							componentProduct.productComponentPriceRule = catalogue.GetProductComponentPriceRuleById(component.PriceRuleId);
							componentList.Add(componentProduct);
						}
					}
					productComponentProducts = componentList;
				}
				return productComponentProducts;
			}
		}

		public IList ProductComponents
		{
			get
			{
				return ProductComponentCollection.Rows;
			}
		}

		public ProductComponentPriceRuleCollection ProductComponentPriceRules
		{
			get
			{
				return Catalogue.ActiveInstance.AllProductComponentPriceRule;
			}
		}

		public void UpdateProductComponentByComponentsInProduct()
		{
			// Marks every component row deleted, then rebuilds rows from ProductComponentProducts.
			// If that list was not yet cached, it is built after the deletes from no live rows,
			// and nothing is added.
			foreach (ProductComponent component in productComponents.Rows)
			{
				component.Delete();
			}

			foreach (Product componentProduct in ProductComponentProducts)
			{
				ProductComponent newComponent = new ProductComponent();
				newComponent.ProductId = Id;
				newComponent.ComponentId = componentProduct.Id;
				newComponent.QuantityInProduct = componentProduct.QuantityInProduct;
				// A missing price rule is stored as rule id 0.
				newComponent.PriceRuleId = componentProduct.ProductComponentPriceRule == null ? 0 : componentProduct.ProductComponentPriceRule.Id;
				productComponents.Rows.Add(newComponent);
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public int QuantityInProduct
		{
			get
			{
				return quantityInProduct;
			}
			set { quantityInProduct = value; }
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public ProductComponentPriceRule ProductComponentPriceRule
		{
			get { return productComponentPriceRule; }
			set { productComponentPriceRule = value; }
		}

		#endregion

		#region Product Selling Type

		public int ProductSellingTypeId
		{
			get { return productSellingTypeId; }
			set
			{
				// Also caches the selling type's name, so ProductSellingType follows this setter.
				productSellingTypeId = value;
				ProductSellingType type = Catalogue.ActiveInstance.GetProductSellingTypeById(value);
				this.productSellingType = type.Name;
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public string ProductSellingType
		{
			get { return productSellingType; }
		}

		public bool IsSpesialOffer
		{
			get
			{
				// Any type other than normal or featured counts as a special offer, which changes
				// name validation and media collection.
				return ProductSellingTypeId != Catalogue.NormalProductSellingTypeId && ProductSellingTypeId != Catalogue.FeaturedProductSellingTypeId;
			}
		}

		public string IsSpesialOfferServer
		{
			get
			{
				if (IsSpesialOffer)
					return "Y";
				return "N";
			}
		}

		#endregion

		public bool ImageExist(ProductImage image)
		{
			bool result = false;
			// A match requires both Equals and the same ImageType, so the same image under another
			// type does not count.
			foreach (ProductImage im in ProductImageCollection.Rows)
			{
				if (image.Equals(im) && image.ImageType == im.ImageType)
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public void SetImages(ProductImage[] images)
		{
		}

		public override bool IsUnique(string name)
		{
			// Name and StockItemId, compared case-insensitively, are added to the base class's
			// unique fields.
			return 
				name.ToLower() == "Name".ToLower() ||
				name.ToLower() == "StockItemId".ToLower() ||
				base.IsUnique(name);
		}

		protected override void CollectAliveMediaUsages(MediaUsageIdCollection usageds)
		{
			// Adds every image row's ImageId. Except for special offers, it also adds the media
			// ids found in both descriptions.
			base.CollectAliveMediaUsages(usageds);
			foreach (ProductImage productImage in ProductImageCollection.Rows)
			{
				usageds.Add(productImage.ImageId);
			}
			if (!IsSpesialOffer)
			{
				usageds.AddRange(MediaUtils.GetMediaUsagesIds(this.FeatureDescription));
				usageds.AddRange(MediaUtils.GetMediaUsagesIds(this.ShortDescription));
			}			
		}
		
		#region Tax

		private bool useOverrideTaxValues;
		public bool UseOverrideTaxValues
		{
			get { return useOverrideTaxValues; }
			set { useOverrideTaxValues = value; }
		}

		public string UseDefaultTax
		{
			get
			{
				if(UseOverrideTaxValues)
					return "N";
				return "Y";
			}
		}
		public double PriceTax
		{
			get
			{
				double result = 0;
				// With override values set, only this product's taxes apply; otherwise every
				// catalogue tax does. Each tax works on the base Price and results are summed, not
				// compounded: Calc results of 10 and 5 on a price of 100 give a PriceTax of 15 and
				// a PriceWithTax of 115.
				if(UseOverrideTaxValues)
				{
					foreach (ProductTax tax in ProductTaxCollection)
					{
						result += tax.Calc(Price);
					}
				}
				else
				{
					foreach (Tax tax in Catalogue.ActiveInstance.Taxes)
					{
						result += tax.Calc(Price);
					}
				}
				return result;
			}
		}

		public double PriceWithTax
		{
			get { return Price + PriceTax; }
		}
		#endregion

		public bool LowStockLevel
		{
			get
			{
				// Counts only quantities strictly below the minimum, and only for explicitly
				// monitored products. StockControlAlert uses at-or-below and also the catalogue
				// default.
				if (IsMonitoredItemTyped == Product.MonitoringType.Monitored && Quantity < MinQuantityInStock)
				{
					return true;
				}
				return false;
			}
		}

		public string ShortDescriptionForPublish
		{
			get { return XmlUtils.PrepareHtml(ShortDescription, XmlUtils.HtmlOwnerForPublish); }
		}

		public string FeatureDescriptionForPublish
		{
			get { return XmlUtils.PrepareHtml(FeatureDescription, XmlUtils.HtmlOwnerForPublish); }
		}
		
		public bool HasComponent(Product componentProduct)
		{
			foreach (Product prod in ProductComponentProducts)
			{
				if (prod.Id == componentProduct.Id)
				{
					return true;
				}
			}
			return false;
		}

		#region Stock control alert flag

		/// <summary>
		/// Stock control alert flag.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		[ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]			
		public bool StockControlAlert
		{
			get
			{
				// Alerts at or below the product's own minimum when monitored. For products on
				// catalogue settings, it alerts at or below the catalogue default while stock
				// monitoring is on. A minimum of 5 with quantity 5 alerts here but not in
				// LowStockLevel.
				if (IsMonitoredItemTyped == Product.MonitoringType.Monitored && Quantity <= MinQuantityInStock)
				{
					return true;
				}
				if (IsMonitoredItemTyped == Product.MonitoringType.DefaultCatalogueSettings)
				{
					Settings settings = ZalmeLin.ProductManagement.Catalogue.ActiveInstance.GetSettings();
					if (settings.StockMonitoring && Quantity <= settings.DefaultItemQuantity4Monitoring)
					{
						return true;
					}
				}
				return false;
			}
			set	{ }
		}

		#endregion

		public string DisplayOnlyOnServer
		{
			get
			{
				// "Y" means the product is not for sale.
				if(!ForSale)
					return "Y";
				return "N";
			}
		}

		protected override void AfterCreateCopy()
		{
			// Once the base copy step has run, both descriptions are replaced by the result of
			// DuplicateMediaUsages.
			base.AfterCreateCopy();

			FeatureDescription = DuplicateMediaUsages(FeatureDescription);
			ShortDescription = DuplicateMediaUsages(ShortDescription);
		}

		/// <summary>
		/// Stored as ints in isMonitoredItem, so these numbers must not change.
		/// </summary>
		public enum MonitoringType
		{
			NotMonitored = 0,
			Monitored = 1,
			DefaultCatalogueSettings = 2
		}
	}
}
