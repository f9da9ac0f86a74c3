/*
 * Holds one product row read during a CSV import, adding the category and brand names typed in the
 * file, error flags, and events that report each outcome. Import code calls the Set... methods,
 * which raise events that LProductCollection subscribes to when the row is added through
 * AddProduct. The extra properties are marked not storable, and the row names the same database
 * object as Product. CopyImportedValuesTo moves only the imported fields onto an existing Product.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;


namespace ZalmeLin.ProductManagement.CsvImport
{
	public class LProduct: Product
	{		
		#region Constructor
		public LProduct()
		{
		}
		#endregion

		#region Preoperties
		private string categoryName;
		[ExtraDataColumnVisibilityStateAttribute( ExtraDataColumnVisibilityState.Show)]
		[StorageAttributeState( StorageState.NotStorable)]
		public string CategoryName
		{
			get { return categoryName; }
			set { categoryName = value;	}
		}

		private string brandName;
		[StorageAttributeState( StorageState.NotStorable)]
		[ExtraDataColumnVisibilityStateAttribute( ExtraDataColumnVisibilityState.Show)]
		public string BrandName
		{
			get { return brandName; }
			set { brandName = value;	}
		}


		private bool hasError;
		[StorageAttributeState( StorageState.NotStorable)]
		public bool HasError
		{
			get { return hasError; }
			set { hasError = value;	}
		}

		private string errorMesage = string.Empty;
		[StorageAttributeState(StorageState.NotStorable)]
		public string ErrorMesage
		{
			get { return errorMesage; }
			set { errorMesage = value; }
		}

		#endregion

		#region OverrideMethods

		/// <summary>
		/// Names the Product database object rather than one for this subclass.
		/// </summary>
		protected override string GetDbObject()
		{
			return "Product";
		}

		public override IList GetPkNames()
		{
			ArrayList pkNames = (ArrayList) base.GetPkNames();
			pkNames.Add("Id");
			return pkNames;
		}

		#endregion

		#region Events

		/// <summary>
		/// When product has error or more then one error, after adding into adv. grid all error must be checked
		/// </summary>
		public event HasErrorChangedHandler HasErrorChanged;

		/// <summary>
		/// Active when property value doesn't exist in DB and must be asked, do you want to create it.
		/// </summary>
		public event MustBeCreatedHandler MustBeCreated;

		/// <summary>
		/// RaiseEvent when product has no Errors
		/// </summary>
		public event EventHandler ReadyToSave;


		public event MustBeSaveInTopCategory MustBeSaveInTopCategory;

		#endregion

		#region EventCalling

		/// <summary>
		/// Without a subscriber these calls do nothing, so rows not added through
		/// LProductCollection.AddProduct report nothing.
		/// </summary>
		public void SetMustBeCreated(string propertyName, string propertyValue)
		{
			if (MustBeCreated != null)
				this.MustBeCreated(this, new MustBeCreatedEventArgs(propertyName,propertyValue));
		}

		public void SetBeSaveInTopCategory(string categoryName)
		{
			if (MustBeSaveInTopCategory != null)
				this.MustBeSaveInTopCategory(this, new SaveInTopCategoryEventArgs (categoryName));  
		}

		/// <summary>
		/// Sets the flags before raising the event, so handlers already see HasError true. A
		/// mandatory field also sets HasCriticalError, and neither flag is cleared here. For
		/// example, isMandatory false leaves HasCriticalError as it was.
		/// </summary>
		public void SetError(string propertyName, string columnName, bool isMandatory)
		{
			hasError = true;
			if (isMandatory)
				hasCriticalError =true;
			if (HasErrorChanged != null)
				this.HasErrorChanged(this, new HasErrorChangedEventArgs(propertyName,columnName, isMandatory));
		}

		public void SetReadyToSave()
		{
			if (this.ReadyToSave != null)
				this.ReadyToSave(this, EventArgs.Empty);
		}

		#endregion

		#region HasCriticalError
		private bool hasCriticalError;
		[StorageAttributeState( StorageState.NotStorable)]
		public bool HasCriticalError
		{
			get { return hasCriticalError; }
			set { hasCriticalError = value;	}
		}
		#endregion
		
		/// <summary>
		/// Copies ten imported fields; StockItemId, Id, measure unit, taxes, options and images on
		/// the target are left unchanged.
		/// </summary>
		public void CopyImportedValuesTo(Product product)
		{

			product.Price = this.Price;
			product.Name = this.Name;
			product.Quantity = this.Quantity;
			product.Weight = this.Weight;
			product.FeatureDescription = this.FeatureDescription;
			product.ShortDescription = this.ShortDescription;
			product.CategoryId = this.CategoryId;
			product.BrandId = this.BrandId;
			product.ShowOnWeb = this.ShowOnWeb;
			product.ForSale = this.ForSale;
		}
	}
}
