/*
 * Connects the general settings editor to one Settings object. SetUp starts editing and keeps the
 * object that BeginEditAll returns, and each property reads or writes that object. The region and
 * delivery-tax-type lists come from Catalogue and serve as choices. The chosen items are written
 * back as their Id. No property may be used before SetUp, since settings is null until then.
 */
using System;

using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.SettingsEditors
{
	/// <summary>
	/// Edits the general shop settings: default region, e-mail addresses, stock monitoring, how
	/// delivery charges are taxed and the minimum order value. The settings row is saved when the
	/// task finishes.
	/// </summary>
	public class SettingsEditorTask : BaseRowBridge
	{
		private Settings settings = null;

		public SettingsEditorTask()
		{
		}

		protected override void SetUp()
		{
			base.SetUp();
			// The cast assumes the object under edit is a Settings. All later property access goes
			// through this object.
			settings = (Settings)ObjectEditor.BeginEditAll();
		}

		#region Regions

		public object[] Regions
		{
			get { return Catalogue.AllRegions; }
		}

		public Region DefaultRegion
		{
			get { return settings.DefaultRegion; }
			// Clearing the selection writes Int32.MinValue as the id. The getter reads the
			// DefaultRegion object rather than the id.
			set { settings.DefaultRegionId = value == null ? Int32.MinValue : value.Id; }
		}

		#endregion

		#region E-mails

		public string FeedbackEmail
		{
			get { return settings.FeedbackEmail; }
			set { settings.FeedbackEmail = value; }
		}

		public string ShopOwnerEmail
		{
			get { return settings.ShopOwnerEmail; }
			set { settings.ShopOwnerEmail = value; }
		}

		#endregion

		#region Stock monitoring

		public bool StockMonitoring
		{
			get { return settings.StockMonitoring; }
			set { settings.StockMonitoring = value; }
		}

		public int DefaultItemQuantity4Monitoring
		{
			get { return settings.DefaultItemQuantity4Monitoring; }
			set { settings.DefaultItemQuantity4Monitoring = value; }
		}

		#endregion

		#region Delivery charge taxes

		public object[] ShippingTaxCalculationTypes
		{
			get { return Catalogue.AllShippingTaxCalculationType; }
		}

		public ShippingTaxCalculationType ShippingTaxCalculationType
		{
			get { return settings.ShippingTaxCalcType; }
			// A null value is stored as Int32.MinValue, as for DefaultRegion.
			set { settings.ShippingTaxCalcTypeId = value == null ? Int32.MinValue : value.Id; }
		}

		#endregion

		#region Minimum order value

		public bool UseMinOrderValue
		{
			get { return settings.UseMinOrderValue; }
			set { settings.UseMinOrderValue = value; }
		}

		public double MinOrderValue
		{
			get { return settings.MinOrderValue; }
			set { settings.MinOrderValue = value; }
		}

		#endregion
	}
}
