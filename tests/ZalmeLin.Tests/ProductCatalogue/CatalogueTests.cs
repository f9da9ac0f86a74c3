/*
 * Each test gets its own catalogue: the constructor builds a blank Jet database in a temp file,
 * connects to it, wraps it with a test media library and publishes it as Catalogue.ActiveInstance.
 * Dispose undoes this in reverse. Tests seed categories and products directly through NewCategory
 * and NewProduct, then drive the editor tasks under a started root task. Calls that block on a
 * modal dialog are handled in one of two ways: a WinForms timer that fills in the dialog from the
 * UI thread, or the Dialogs answering helpers. The EditFlow collection stops xUnit from running
 * these tests in parallel with others that share the static ActiveInstance.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.DB;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CategoryEditors;
using ZalmeLin.ProductManagement.CsvImport;
using ZalmeLin.ProductManagement.FeaturedProductEditors;
using ZalmeLin.ProductManagement.ProductEditors;
using ZalmeLin.ProductManagement.SpecialOfferEditors;
using ZalmeLin.Tests.MediaLibrary;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// The product catalogue made from the blank schema, worked through the catalogue's own tasks:
	/// the product list of a category, featured products, the delivery charges a new website starts
	/// with, the category tree's rules and the CSV import.
	/// </summary>
	[Collection("EditFlow")]
	public class CatalogueTests : IDisposable
	{
		/// <summary>
		/// GetTempFileName creates an empty file at this path, which the constructor then fills
		/// through CreateBlankCatalogue.
		/// </summary>
		private string fileName = Path.GetTempFileName();
		private IConnection connection;
		private ProductManagement.Catalogue catalogue;

		public CatalogueTests()
		{
			MediaLibraryFeatures features = MediaLibraryTestFeatures.Install();
			try
			{
				// The same folder under the temp path serves as both settings locations.
				string settingsFolder = Path.Combine(Path.GetTempPath(), "zl-catalogue-tests");
				LocationUtils.Initialize(settingsFolder, settingsFolder, false);
			}
			catch (InvalidOperationException)
			{
				// already initialized by another test class
			}
			ZalmeLin.Tests.Jet.BlankCatalogueTests.CreateBlankCatalogue(fileName);
			connection = new ConnectionFactory().CreateConnection("ProductCatalogue", DataProviderTypes.JET, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName);
			catalogue = new ProductManagement.Catalogue(connection, features.CreateMediaLibrary(MediaLibraryTestFeatures.NewWebsiteFolder()));
			// CategoryEditorTests finds this catalogue through the static, so it must be set
			// before any editor task starts.
			ProductManagement.Catalogue.ActiveInstance = catalogue;
		}

		public void Dispose()
		{
			// Cleared first, so nothing reaches the closed connection through the static after
			// this test.
			ProductManagement.Catalogue.ActiveInstance = null;
			connection.Dispose();
			File.Delete(fileName);
		}

		/// <summary>
		/// Insert comes before the fields are set and Save(true) comes last. A null parent is
		/// stored as Int32.MinValue, which marks a top-level category here.
		/// </summary>
		internal Category NewCategory(string name, Category parent)
		{
			Category category = new Category();
			category.Insert();
			category.Name = name;
			category.ParentId = parent != null ? parent.Id : Int32.MinValue;
			category.Save(true);
			return category;
		}

		/// <summary>
		/// Every product gets the price 1.
		/// </summary>
		internal Product NewProduct(string stockItemId, string name, Category category)
		{
			Product product = new Product();
			product.Insert();
			product.StockItemId = stockItemId;
			product.Name = name;
			product.CategoryId = category.Id;
			product.Price = 1;
			product.Save(true);
			return product;
		}

		/// <summary>
		/// Rows must be Category or Shipping objects, because any other type fails the Shipping
		/// cast. Sorting makes the result independent of read order, so shippings read as "B", "A"
		/// give ["A", "B"].
		/// </summary>
		private ArrayList Names(AbstractDbObjectEntity rows)
		{
			ArrayList names = new ArrayList();
			foreach (object row in rows.Rows)
			{
				names.Add(row is Category ? ((Category) row).Name : ((Shipping) row).Name);
			}
			names.Sort();
			return names;
		}

		private static RootTask StartRootTask()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			return root;
		}

		/// <summary>
		/// Every row is scanned, so the last row with a matching Id wins. If no row matches,
		/// CurrentRow keeps its value.
		/// </summary>
		private static void Select(ProductsEditorTask products, Product product)
		{
			foreach (DataRow row in products.Data.Rows)
			{
				if ((int) row["Id"] == product.Id)
				{
					products.CurrentRow = row;
				}
			}
		}

		[Fact]
		public void ProductListShowsItsCategoryCopiesDeletesAndKeepsAComponent()
		{
			Category garden = NewCategory("Garden", null);
			Product rake = NewProduct("A1", "Rake", garden);
			Product hoe = NewProduct("B2", "Hoe", garden);
			Product kit = NewProduct("K1", "Garden kit", garden);
			NewProduct("C3", "Pan", NewCategory("Kitchen", null));
			ProductComponent component = new ProductComponent();
			component.Insert();
			component.ProductId = kit.Id;
			component.ComponentId = rake.Id;
			component.QuantityInProduct = 1;
			component.Save(true);
			RootTask root = StartRootTask();
			ProductsEditorTask products = new ProductsEditorTask();
			Assert.True(products.Start(root.CreateChildTaskContext(products, catalogue)));

			// The Kitchen product "Pan" is filtered out, which leaves Rake, Hoe and Garden kit (3
			// rows).
			products.CategoryId = garden.Id;
			Assert.Equal(3, products.Data.DefaultView.Count);
			Select(products, rake);
			// Rake is a component of the kit, so deletion is refused: the dialog only takes OK and
			// the call returns false.
			Assert.False(Dialogs.Answering(DialogResult.OK, delegate { return products.DeleteCurrentRow(); }));
			Select(products, hoe);
			Assert.True(Dialogs.Answering(DialogResult.Yes, delegate { return products.DeleteCurrentRow(); }));
			Select(products, kit);
			products.CopyProduct();
			// The children are copied first, so Finish runs outside an enumeration of Children.
			ArrayList editors = new ArrayList();
			foreach (ITask child in products.Children)
			{
				editors.Add(child);
			}
			foreach (ITask child in editors)
			{
				foreach (object item in child.TaskUi.Parts)
				{
					// Parts holds either keyed entries or the controls themselves.
					Control part = (Control) (item is DictionaryEntry ? ((DictionaryEntry) item).Value : item);
					foreach (Control box in part.Controls.Find("txtStockItemId", true))
					{
						box.Text = "K2";
					}
				}
				child.Finish();
			}

			Assert.Equal("Rake", catalogue.GetProductByStockItemId("A1").Name);
			Assert.Null(catalogue.GetProductByStockItemId("B2"));
			ProductCollection copies = (ProductCollection) catalogue.Exists(typeof(ProductCollection), "CategoryId", garden.Id.ToString());
			// Garden keeps Rake and the kit and gains the copy (3 rows), while Hoe is gone. The
			// copy is read third.
			Assert.Equal(3, copies.Rows.Count);
			Assert.Equal("K2", ((Product) copies.Rows[2]).StockItemId);
			root.Cancel();
		}

		[Fact]
		public void CopiedProductWithAnApostropheGetsANewNameAndExistsFindsItsName()
		{
			Category garden = NewCategory("Garden", null);
			Product rake = NewProduct("A1", "Gardener's rake", garden);
			RootTask root = StartRootTask();
			ProductsEditorTask products = new ProductsEditorTask();
			Assert.True(products.Start(root.CreateChildTaskContext(products, catalogue)));
			Select(products, rake);
			products.CopyProduct();
			Dialogs.FindControl(products.Children[0], "txtStockItemId").Text = "A2";
			products.Children[0].Finish();
			root.Cancel();

			// Exists takes a column name and a value as text. The apostrophe in the value must
			// still match, and exactly one row has the original name, so the copy was renamed.
			ProductCollection named = (ProductCollection) catalogue.Exists(typeof(ProductCollection), "Name", "Gardener's rake");
			Assert.Equal(1, named.Rows.Count);
			ProductCollection copies = (ProductCollection) catalogue.Exists(typeof(ProductCollection), "CategoryId", garden.Id.ToString());
			Assert.Equal(2, copies.Rows.Count);
			Assert.StartsWith("Gardener's rake ", ((Product) copies.Rows[1]).Name);
		}

		/// <summary>
		/// Searches all descendants and returns the first match, or null.
		/// </summary>
		private static Control Find(Control parent, string name)
		{
			Control[] found = parent.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Depth-first and pre-order: each node is expanded when visited, and the first node whose
		/// text equals the given text is returned.
		/// </summary>
		private static TreeNode FindNode(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode node in nodes)
			{
				node.Expand();
				TreeNode found = node.Text == text ? node : FindNode(node.Nodes, text);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds an offer as a user does in the Special Offers list: the modal wizard's first page
		/// takes the offer type, its next page the product (or the two products) picked in its trees.
		/// </summary>
		private static void AddOffer(SpecialOffersEditorTask offers, string offerType, string product1, string product2)
		{
			// InsertRow blocks while the modal wizard is open. The WinForms timer still ticks on
			// the UI thread, polling every 200 ms until a live wizard child shows the offer-type
			// radio button on an open form.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (ITask child in offers.Children)
				{
					SpecialOfferEditorTask wizard = child as SpecialOfferEditorTask;
					foreach (Form form in Application.OpenForms)
					{
						if (wizard != null && wizard.IsAlive && Find(form, offerType) != null)
						{
							// Stopped before acting, so a later tick cannot drive the wizard a
							// second time.
							timer.Stop();
							((RadioButton) Find(form, offerType)).Checked = true;
							wizard.NextStep();
							// A single-product offer picks from one tree and needs a further
							// NextStep. A two-product offer picks from the left and right trees of
							// a DualList on the same page.
							if (product2 == null)
							{
								TreeView tree = (TreeView) Find(form, "tvProduct");
								tree.SelectedNode = FindNode(tree.Nodes, product1);
								wizard.NextStep();
							}
							else
							{
								DualList trees = (DualList) Find(form, "lfProducts");
								trees.LeftTree.SelectedNode = FindNode(trees.LeftTree.Nodes, product1);
								trees.RightTree.SelectedNode = FindNode(trees.RightTree.Nodes, product2);
							}
							wizard.Finished();
							// Leaves both loops once this wizard is handled.
							return;
						}
					}
				}
			};
			timer.Start();
			try
			{
				offers.InsertRow();
			}
			finally
			{
				// The timer is disposed even if InsertRow throws, so it cannot tick into the next
				// test.
				timer.Dispose();
			}
		}

		[Fact]
		public void SpecialOffersOfEachTypeBecomeOfferProductsInTheOffersList()
		{
			Category garden = NewCategory("Garden", null);
			NewProduct("A1", "Rake", garden);
			NewProduct("B2", "Hoe", garden);
			RootTask root = StartRootTask();
			SpecialOffersEditorTask offers = new SpecialOffersEditorTask();
			// This task starts with null as its context data, unlike the other editors.
			Assert.True(offers.Start(root.CreateChildTaskContext(offers, null)));

			AddOffer(offers, "rbBuyDiscounted", "Rake", null);
			AddOffer(offers, "rbBuy1AndGet1Free", "Rake", "Hoe");
			AddOffer(offers, "rbBuy2AndGet1Discount", "Hoe", "Rake");

			ArrayList offerProducts = new ArrayList();
			foreach (SpecialOffer offer in catalogue.SPECIALOfferProducts)
			{
				Product product = catalogue.GetProductById(offer.ProductId);
				offerProducts.Add(product.ProductSellingTypeId + ":" + product.Name + ":" + catalogue.GetProductComponentCollectionByProductId(product.Id).Rows.Count);
			}
			// Each entry reads selling type id, product name and component count. Two-product
			// offers are named "first + second" in the order picked and hold two components, so
			// Hoe then Rake gives "3:Hoe + Rake:2".
			Assert.Equal(new ArrayList(new string[] { "4:Rake:1", "2:Rake + Hoe:2", "3:Hoe + Rake:2" }), offerProducts);
			Assert.Equal(3, offers.Data.DefaultView.Count);
			root.Cancel();
		}

		[Fact]
		public void FeaturedProductsListKeepsTheChosenProducts()
		{
			Category garden = NewCategory("Garden", null);
			Product rake = NewProduct("A1", "Rake", garden);
			NewProduct("B2", "Hoe", garden);
			Product kit = NewProduct("K1", "Garden kit", garden);
			RootTask root = StartRootTask();
			ProductList featured = catalogue.GetProductListById(ProductManagement.Catalogue.FeaturedProductListId);
			FeaturedProductListEditorTask editor = new FeaturedProductListEditorTask();
			Assert.True(editor.Start(root.CreateChildTaskContext(editor, featured)));

			FeaturedProductListEditorPart part = null;
			foreach (object item in editor.TaskUi.Parts)
			{
				object value = item is DictionaryEntry ? ((DictionaryEntry) item).Value : item;
				// The last FeaturedProductListEditorPart among the parts is kept.
				part = value is FeaturedProductListEditorPart ? (FeaturedProductListEditorPart) value : part;
			}
			part.ProductsInList = new object[] { kit, rake };
			// ListChanged is set together with the new list before Finish.
			part.ListChanged = true;
			editor.Finish();

			ArrayList names = new ArrayList();
			foreach (Product product in catalogue.GetProductListById(ProductManagement.Catalogue.FeaturedProductListId).ProductsInList)
			{
				names.Add(product.Name);
			}
			// The list is read back in the order it was set: kit first, then Rake.
			Assert.Equal(new ArrayList(new string[] { "Garden kit", "Rake" }), names);
			root.Cancel();
		}

		[Fact]
		public void NewWebsiteSellingToAllTheWorldKeepsTheFirstTwoDeliveryCharges()
		{
			// as the new-website wizard does for SellRegion.All
			foreach (int id in new int[] { 3, 4, 5, 6, 7, 8 })
			{
				Shipping shipping = catalogue.GetShippingById(id);
				// Each shipping is marked deleted and then saved.
				shipping.Delete();
				shipping.Save(true);
			}

			ShippingCollection shippings = new ShippingCollection();
			// The shippings are read straight from the database, so the result reflects what was
			// saved.
			using (DBReader reader = new DBReader(connection, shippings.DefaultSelectQuery))
			{
				shippings.Read(reader);
			}
			Assert.Equal(new ArrayList(new string[] { "Standard delivery", "Standard delivery by order weight" }), Names(shippings));
			// The charge that remains must still pass validation; Validate throwing would fail the
			// test.
			catalogue.GetShippingById(1).Validate();
		}

		[Fact]
		public void CategoryTreeRefusesCyclesAndADuplicateNameOnTheNewLevel()
		{
			Category garden = NewCategory("Garden", null);
			Category tools = NewCategory("Tools", garden);
			Category kitchen = NewCategory("Kitchen", null);
			Category kitchenTools = NewCategory("Tools ", kitchen);
			RootTask root = TaskFlowTests.StartRootTask();
			CategoriesTreeEditorTask tree = new CategoriesTreeEditorTask();
			Assert.True(tree.Start(root.CreateChildTaskContext(tree, catalogue)));

			// The first argument is the new parent and the second is the category being moved.
			// Moving Garden under its own child Tools is cancelled, while moving it under Kitchen
			// is allowed.
			ItemCancelEventArgs intoOwnChild = new ItemCancelEventArgs(tools, garden, 0, false);
			tree.QueryInsertCategory(intoOwnChild);
			ItemCancelEventArgs intoOtherRoot = new ItemCancelEventArgs(kitchen, garden, 0, false);
			tree.QueryInsertCategory(intoOtherRoot);
			Assert.True(intoOwnChild.Cancel);
			Assert.False(intoOtherRoot.Cancel);

			// Moving "Tools " under Garden, which already has "Tools", throws. Names that differ
			// only by a trailing space count as duplicates, and the assertions that follow show
			// the move was not applied.
			Assert.Throws<ValidationException>(delegate { tree.InsertCategory(new ExItemEventArgs(garden, kitchenTools, 0, null, null)); });
			Assert.Equal(new ArrayList(new string[] { "Tools " }), Names(catalogue.GetCategoryCollectionByParentId(kitchen.Id)));
			Assert.Equal(new ArrayList(new string[] { "Tools" }), Names(catalogue.GetCategoryCollectionByParentId(garden.Id)));
			root.Cancel();
		}

		[Fact]
		public void CsvImportUpdatesProductsByStockIdAndInsertsTheOthers()
		{
			Category garden = NewCategory("Garden", null);
			Product rake = NewProduct("A1", "Old rake", garden);
			// A unique folder keeps runs from sharing the CSV file.
			string folder = Path.Combine(Path.GetTempPath(), "zl-csv-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string csv = Path.Combine(folder, "products.csv");
			// The first line holds column headers. A1 matches the existing product; B2 does not
			// exist yet, and neither does a Tools category.
			File.WriteAllText(csv, "Stock,Title,Cost,Group\r\nA1,Rake,12.5,Garden\r\nB2,Hoe,3,Tools\r\n");

			CsvImportTask import = new CsvImportTask();
			import.ScvFile = csv;
			import.ScvDataDelimiter = CsvDataDelimiter.CSVDelimited;
			import.ColumnNameHeaders = true;
			// The file page reads the columns into CsvColumns, which the mapping below relies on.
			Assert.True(import.ValidateStep(new SelectFilePage()));
			import.SelectedIdColumn = import.CsvColumns["Stock"];
			import.SelectedProductName = import.CsvColumns["Title"];
			import.SelectedPriceColumn = import.CsvColumns["Cost"];
			import.SelectedCategoryColumn = import.CsvColumns["Group"];
			import.OverwriteExisting = true;
			Assert.True(import.ValidateStep(new MatchColumnsPage()));
			// Running the statistics page performs the import, so the folder can be deleted
			// afterwards.
			Assert.True(import.ValidateStep(new ImportStatisticsPage()));
			Directory.Delete(folder, true);

			Product updated = catalogue.GetProductById(rake.Id);
			Product inserted = catalogue.GetProductByStockItemId("B2");
			Assert.Equal("Rake", updated.Name);
			Assert.Equal(12.5, updated.Price);
			Assert.Equal(garden.Id, updated.CategoryId);
			Assert.Equal("Hoe", inserted.Name);
			// The import created the Tools category, which did not exist before.
			Assert.Equal("Tools", catalogue.GetCategoryById(inserted.CategoryId).Name);
		}
	}
}
