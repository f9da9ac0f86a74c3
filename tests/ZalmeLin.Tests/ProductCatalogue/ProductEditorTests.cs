using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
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

		private static Control Find(ITask task, string name)
		{
			foreach (object item in task.TaskUi.Parts)
			{
				Control part = (Control) (item is DictionaryEntry ? ((DictionaryEntry) item).Value : item);
				Control[] found = part.Controls.Find(name, true);
				if (found.Length > 0)
				{
					return found[0];
				}
			}
			return null;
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
			RootTask root = new RootTask();
			Assert.True(root.Start(new TaskContext(typeof(RootTask), null, null, root, null, TaskAction.Root)));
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
					((RadioButton) Find(choice, "rbText")).Checked = true;
					((ChooseOptionEditorTask) choice).Next();
					ITask text = Child(wizard, typeof(TextOptionEditorTask));
					Find(text, "txtTitle").Text = "Engraving";
					Find(text, "txtDefaultText").Text = "Your name";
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
			RootTask root = new RootTask();
			Assert.True(root.Start(new TaskContext(typeof(RootTask), null, null, root, null, TaskAction.Root)));
			ProductsEditorTask products = new ProductsEditorTask();
			Assert.True(products.Start(root.CreateChildTaskContext(products, ProductManagement.Catalogue.ActiveInstance)));
			products.CategoryId = garden.Id;

			products.InsertRow();
			foreach (ITask editor in SettingsTests.Editors(products))
			{
				Control category = Find(editor, "cmbCategory");
				Assert.Equal("Garden", category.Text);
				Find(editor, "txtStockItemId").Text = "A1";
				Find(editor, "txtName").Text = "Rake";
				editor.Finish();
			}

			Assert.Equal(garden.Id, ProductManagement.Catalogue.ActiveInstance.GetProductByStockItemId("A1").CategoryId);
			Assert.Single(products.Data.DefaultView);
			root.Cancel();
		}
	}
}
