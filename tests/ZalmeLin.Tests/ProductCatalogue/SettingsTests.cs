/*
 * Runs the brand and currency settings editors as child tasks of a fresh root task, as the
 * settings group starts them. Their controls are filled through Dialogs.FindControl and Finish is
 * called as OK would, then the saved values are read back from Catalogue.ActiveInstance. Editors,
 * which the product editor tests also use, copies a task's children into an ArrayList.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.BrandEditors;
using ZalmeLin.ProductManagement.CurrencyEditors;
using ZalmeLin.ProductManagement.SettingsGroupEditor;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// The shop settings editors of the catalogue, worked through their tasks as the settings group starts them.
	/// </summary>
	[Collection("EditFlow")]
	public class SettingsTests : IDisposable
	{
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		/// <summary>
		/// Iterating a copy lets callers finish a child inside the loop without walking the live
		/// Children collection.
		/// </summary>
		internal static ArrayList Editors(ITask task)
		{
			ArrayList editors = new ArrayList();
			foreach (ITask child in task.Children)
			{
				editors.Add(child);
			}
			return editors;
		}

		[Fact]
		public void NewBrandIsListed()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			BrandsEditorTask brands = new BrandsEditorTask();
			Assert.True(brands.Start(root.CreateChildTaskContext(brands, null)));
			// Counted before InsertRow, so the assert below shows exactly one new brand, whatever
			// the catalogue held before.
			int before = brands.Data.DefaultView.Count;

			brands.InsertRow();
			foreach (ITask editor in Editors(brands))
			{
				Dialogs.FindControl(editor, "txtName").Text = "Acme";
				editor.Finish();
			}

			Assert.Equal(before + 1, brands.Data.DefaultView.Count);
			root.Cancel();
		}
	
		[Fact]
		public void CurrencyChosenInTheShopSettingsIsSaved()
		{
			ProductManagement.Catalogue catalogue = ProductManagement.Catalogue.ActiveInstance;
			RootTask root = TaskFlowTests.StartRootTask();
			SettingsGroupEditorTask settings = new SettingsGroupEditorTask();
			Assert.True(settings.Start(root.CreateChildTaskContext(settings, catalogue)));
			Assert.True(settings.EditCurrency());
			CurrencyEditorTask currency = (CurrencyEditorTask) Editors(settings)[0];
			Currency euro = null;
			// Picks the currency named Euro; if several share that name the last one wins, and if
			// none does euro stays null.
			foreach (Currency each in catalogue.AllCurrencies)
			{
				euro = each.Name == "Euro" ? each : euro;
			}

			Control name = Dialogs.FindControl(currency, "cmbName");
			((global::Janus.Windows.EditControls.UIComboBox) name).SelectedValue = euro;
			// the user leaves the box for the first display format
			typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { new CancelEventArgs() });
			((global::Janus.Windows.EditControls.UIComboBox) Dialogs.FindControl(currency, "cmbDisplayFormat")).SelectedIndex = 0;
			currency.Finish();

			Assert.Equal(euro.Id, ProductManagement.Catalogue.ActiveInstance.GetSettings().CurrencyId);
			Currency saved = ProductManagement.Catalogue.ActiveInstance.GetCurrencyById(euro.Id);
			// The separators are not typed here, so they are saved as the chosen currency brings
			// them; display format index 0 gives € 1.000,00.
			Assert.Equal(".", saved.GroupingSeparator);
			Assert.Equal(",", saved.DecimalSeparator);
			Assert.Equal("€ 1.000,00", saved.DisplayFormat);
			root.Cancel();
		}
	}
}
