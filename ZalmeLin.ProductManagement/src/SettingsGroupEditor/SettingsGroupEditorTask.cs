/*
 * Settings group task titled "Shop settings". Each Edit method starts or brings forward one child
 * editor task by its type and returns the bool from StartOrActivateChildrenTask. The brands,
 * regions, taxes, delivery charges and payment methods editors get null as their argument. The
 * currency and general settings editors get the object from Catalogue.GetSettings. Dispose
 * releases the components container before the base class cleans up.
 */
using System;
using System.ComponentModel;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.BrandEditors;
using ZalmeLin.ProductManagement.CurrencyEditors;
using ZalmeLin.ProductManagement.PaymentMethodEditor;
using ZalmeLin.ProductManagement.RegionEditors;
using ZalmeLin.ProductManagement.SettingsEditors;
using ZalmeLin.ProductManagement.ShippingEditors;
using ZalmeLin.ProductManagement.TaxEditors;

namespace ZalmeLin.ProductManagement.SettingsGroupEditor
{
	/// <summary>
	/// Shop settings group of the catalogue editor: its links start or activate the editors of
	/// brands, regions, taxes, delivery charges, payment methods, currency and general settings.
	/// </summary>
	public class SettingsGroupEditorTask : CatalogueTask
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adding itself to the container makes the container dispose this task along with it. A
		/// null container throws before InitializeComponent runs.
		/// </summary>
		public SettingsGroupEditorTask(System.ComponentModel.Container container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public SettingsGroupEditorTask()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TaskTitle = "Shop settings";
		}
		#endregion

		public bool EditBrands()
		{
			return this.StartOrActivateChildrenTask(typeof(BrandsEditorTask), null);
		}

		public bool EditRegions()
		{
			return this.StartOrActivateChildrenTask(typeof(RegionsEditorTask), null);
		}

		public bool EditTaxes()
		{
			return this.StartOrActivateChildrenTask(typeof(TaxesEditorTask), null);
		}

		public bool EditShippings()
		{
			return this.StartOrActivateChildrenTask(typeof(ShippingsEditorTask), null);
		}

		public bool EditPaymentMethods()
		{
			return this.StartOrActivateChildrenTask(typeof(PaymentMethodsEditorTask), null);
		}

		public bool EditCurrency()
		{
			// Unlike the list editors above, this one receives the settings object as its
			// argument.
			return this.StartOrActivateChildrenTask(typeof(CurrencyEditorTask), Catalogue.GetSettings());
		}

		public bool EditSettings()
		{
			return this.StartOrActivateChildrenTask(typeof(SettingsEditorTask), Catalogue.GetSettings());
		}
	}
}
