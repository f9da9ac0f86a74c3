using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.ProductEditors;
using ZalmeLin.ProductManagement.ProductOptions;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// The product editor as the product list starts it for a new product of the chosen category.
	/// </summary>
	[Collection("EditFlow")]
	public class ProductEditorTests : IDisposable
	{
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		private static ITask Child(ITask task, Type type)
		{
			foreach (ITask child in SettingsTests.Editors(task))
			{
				if (type.IsInstanceOfType(child) && child.IsAlive)
				{
					return child;
				}
			}
			return null;
		}

		[Fact]
		public void TextOptionAddedWithTheOptionWizardIsSavedWithTheProduct()
		{
			Category garden = blank.NewCategory("Garden", null);
			Product rake = blank.NewProduct("A1", "Rake", garden);
			RootTask root = TaskFlowTests.StartRootTask();
			ProductsEditorTask products = new ProductsEditorTask();
			Assert.True(products.Start(root.CreateChildTaskContext(products, ProductManagement.Catalogue.ActiveInstance)));
			products.CategoryId = garden.Id;
			products.CurrentRow = products.Data.Rows[0];
			products.EditCurrentRow();
			ProductEditorTask editor = (ProductEditorTask) Child(products, typeof(ProductEditorTask));

			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				ITask wizard = Child(editor, typeof(ProductOptionWizzardTask));
				ITask choice = wizard == null ? null : Child(wizard, typeof(ChooseOptionEditorTask));
				if (choice != null)
				{
					timer.Stop();
					((RadioButton) Dialogs.FindControl(choice, "rbText")).Checked = true;
					((ChooseOptionEditorTask) choice).Next();
					ITask text = Child(wizard, typeof(TextOptionEditorTask));
					Dialogs.FindControl(text, "txtTitle").Text = "Engraving";
					Dialogs.FindControl(text, "txtDefaultText").Text = "Your name";
					text.Finish();
				}
			};
			timer.Start();
			editor.AddOption();
			timer.Dispose();
			editor.Finish();

			ProductOption[] options = ProductManagement.Catalogue.ActiveInstance.GetProductById(rake.Id).Options;
			Assert.Single(options);
			Assert.Equal("Engraving", options[0].Name);
			Assert.Equal(OptionType.Text, options[0].TypeOfOption);
			Assert.Equal("Your name", ((TextOptionEntity) options[0].ProductOptionValueEntity).DefaultText);
			root.Cancel();
		}

		[Fact]
		public void NewProductIsSavedInTheChosenCategory()
		{
			Category garden = blank.NewCategory("Garden", null);
			RootTask root = TaskFlowTests.StartRootTask();
			ProductsEditorTask products = new ProductsEditorTask();
			Assert.True(products.Start(root.CreateChildTaskContext(products, ProductManagement.Catalogue.ActiveInstance)));
			products.CategoryId = garden.Id;

			products.InsertRow();
			foreach (ITask editor in SettingsTests.Editors(products))
			{
				Control category = Dialogs.FindControl(editor, "cmbCategory");
				Assert.Equal("Garden", category.Text);
				Dialogs.FindControl(editor, "txtStockItemId").Text = "A1";
				Dialogs.FindControl(editor, "txtName").Text = "Rake";
				editor.Finish();
			}

			Assert.Equal(garden.Id, ProductManagement.Catalogue.ActiveInstance.GetProductByStockItemId("A1").CategoryId);
			Assert.Single(products.Data.DefaultView);
			root.Cancel();
		}
	}
}
