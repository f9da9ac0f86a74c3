using System;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.TaxEditors;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// Taxes as the tax editors and the delivery charge editor keep them.
	/// </summary>
	[Collection("EditFlow")]
	public class TaxTests : IDisposable
	{
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		[Fact]
		public void FlatTaxTypedInTheTaxValueBoxIsKeptAsTyped()
		{
			using (Form form = new Form())
			{
				TaxValueEditor editor = new TaxValueEditor();
				form.Controls.Add(editor);
				form.Show();
				editor.IsTaxValueFlat = true;
				Control flat = form.Controls.Find("numFlat", true)[0];
				form.ActiveControl = flat;
				flat.Text = "5";
				form.SelectNextControl(flat, true, true, true, true);

				Assert.Equal(5.0, Convert.ToDouble(editor.FlatValue));
			}
		}

		[Fact]
		public void TaxDroppedFromADeliveryChargeAndChosenAgainBeforeSavingIsKept()
		{
			ProductManagement.Catalogue catalogue = ProductManagement.Catalogue.ActiveInstance;
			Tax vat = new Tax();
			vat.Insert();
			vat.Name = "VAT";
			vat.Percentage = 20;
			vat.Regions = catalogue.AllRegions;
			vat.Save(true);
			Shipping shipping = catalogue.GetShippingById(1);
			shipping.Taxes = new Tax[] { vat };
			shipping.Save(true);

			// the delivery charge editor sets the chosen taxes at each OK: first without the tax, then with it again
			shipping = catalogue.GetShippingById(1);
			shipping.Taxes = new Tax[0];
			shipping.Taxes = new Tax[] { vat };
			shipping.Save(true);

			Assert.Equal("VAT", Assert.Single(catalogue.GetShippingById(1).Taxes).Name);
		}
	}
}
