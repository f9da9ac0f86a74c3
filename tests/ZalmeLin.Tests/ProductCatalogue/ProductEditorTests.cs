/*
 * Drives the product editor and its option wizard as the product list opens them, then reads the
 * product back from Catalogue.ActiveInstance to check what was saved. Modal steps are answered by
 * timers. AddOption polls every 200 ms until the wizard's ChooseOptionEditorTask child exists,
 * checks the option type's radio button and hands the wizard to a per-test OptionStep.
 * Dialogs.AnswerDialog fills in dialogs such as the choice-list item and option editors. Child
 * finds a live child task by type, so the helpers chain StartProductList, EditFirstProduct and
 * Child to reach nested editors.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.ProductEditors;
using ZalmeLin.ProductManagement.ProductMediaContentEditor;
using ZalmeLin.ProductManagement.ProductOptions;
using ZalmeLin.Tests.MediaLibrary;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// The product editor as the product list starts it for a new product of the chosen category.
	/// </summary>
	[Collection("EditFlow")]
	public class ProductEditorTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance of the class for each test, so each test gets its own
		/// CatalogueTests, which Dispose hands on.
		/// </summary>
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		/// <summary>
		/// Returns the first live child that is of the type or derives from it, or null when there
		/// is none; AddOption's timer relies on that null to tell that an editor has not opened
		/// yet.
		/// </summary>
		private static ITask Child(ITask task, Type type)
		{
			foreach (ITask child in SettingsTests.Editors(task))
			{
				// IsAlive leaves out a finished or cancelled child that is still listed among the
				// children, so a closed editor is not returned again.
				if (type.IsInstanceOfType(child) && child.IsAlive)
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// The product list of the category, started as the catalogue editor starts it.
		/// </summary>
		private static ProductsEditorTask StartProductList(RootTask root, int categoryId)
		{
			ProductsEditorTask products = new ProductsEditorTask();
			// Assert.True turns a refused start into a test failure here, rather than a later
			// failure on a list that never loaded; the category is set only after Start.
			Assert.True(products.Start(root.CreateChildTaskContext(products, ProductManagement.Catalogue.ActiveInstance)));
			products.CategoryId = categoryId;
			return products;
		}

		/// <summary>
		/// The editor of the category's first product, opened as the product list's Edit product does.
		/// </summary>
		private static ProductEditorTask EditFirstProduct(RootTask root, int categoryId)
		{
			ProductsEditorTask products = StartProductList(root, categoryId);
			// The current row decides which product EditCurrentRow opens; on an empty category
			// Rows[0] throws, so callers create a product first.
			products.CurrentRow = products.Data.Rows[0];
			products.EditCurrentRow();
			// The editor opens as a child of the list task; the cast passes null through when no
			// live editor was found.
			return (ProductEditorTask) Child(products, typeof(ProductEditorTask));
		}

		/// <summary>
		/// Runs from AddOption's timer while editor.AddOption has not yet returned; each step in
		/// this class ends the wizard with Finish or Cancel.
		/// </summary>
		private delegate void OptionStep(ITask wizard);

		/// <summary>
		/// Opens the product in its editor as the product list does, adds an option of the type the
		/// radio button names with the option wizard, where the step fills in the option, and saves the product.
		/// </summary>
		private ProductOption[] AddOption(Product product, string optionType, OptionStep step)
		{
			RootTask root = TaskFlowTests.StartRootTask();
			ProductEditorTask editor = EditFirstProduct(root, product.CategoryId);

			// A Windows Forms timer ticks on this thread's message loop, so it can act during
			// editor.AddOption only while that call pumps messages; each tick checks whether the
			// type-choice page has appeared.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				ITask wizard = Child(editor, typeof(ProductOptionWizzardTask));
				ITask choice = wizard == null ? null : Child(wizard, typeof(ChooseOptionEditorTask));
				if (choice != null)
				{
					// Stopped first, so later ticks do not choose the type again while the step is
					// still working through its own editors and dialogs.
					timer.Stop();
					((RadioButton) Dialogs.FindControl(choice, optionType)).Checked = true;
					((ChooseOptionEditorTask) choice).Next();
					step(wizard);
				}
			};
			timer.Start();
			// The timer is disposed only after AddOption returns. Finish then saves the product,
			// and cancelling the root ends the remaining tasks before the product is reloaded by
			// Id, which shows what was stored rather than what the editor holds.
			editor.AddOption();
			timer.Dispose();
			editor.Finish();
			root.Cancel();
			return ProductManagement.Catalogue.ActiveInstance.GetProductById(product.Id).Options;
		}

		[Fact]
		public void TextOptionAddedWithTheOptionWizardIsSavedWithTheProduct()
		{
			Product rake = blank.NewProduct("A1", "Rake", blank.NewCategory("Garden", null));

			ProductOption[] options = AddOption(rake, "rbText", delegate(ITask wizard)
			{
				ITask text = Child(wizard, typeof(TextOptionEditorTask));
				Dialogs.FindControl(text, "txtTitle").Text = "Engraving";
				Dialogs.FindControl(text, "txtDefaultText").Text = "Your name";
				text.Finish();
			});

			Assert.Single(options);
			Assert.Equal("Engraving", options[0].Name);
			Assert.Equal(OptionType.Text, options[0].TypeOfOption);
			Assert.Equal("Your name", ((TextOptionEntity) options[0].ProductOptionValueEntity).DefaultText);
		}

		[Fact]
		public void ChoiceListItemKeepsTheTypedDecimalPrice()
		{
			Product rake = blank.NewProduct("A1", "Rake", blank.NewCategory("Garden", null));

			ProductOption[] options = AddOption(rake, "rbRadioButton", delegate(ITask wizard)
			{
				ChoiceListOptionEditorTask list = (ChoiceListOptionEditorTask) Child(wizard, typeof(ChoiceListOptionEditorTask));
				Dialogs.FindControl(list, "txtTitle").Text = "Handle";
				// The item dialog is modal inside AddItem, so the answer is armed before the call
				// and disposed once it returns.
				Timer typing = Dialogs.AnswerDialog(typeof(ChoiceListItemDialog), delegate(Form dialog)
				{
					dialog.Controls.Find("txtName", true)[0].Text = "Oak";
					Control price = dialog.Controls.Find("numPrice", true)[0];
					// Focus is moved into the price box before typing and onto the Save button
					// before clicking, as a user would do; this makes the box lose focus with 5.5
					// in it, and the assertion below checks that the decimal part survives.
					price.Focus();
					price.Text = "5.5";
					Button done = (Button) dialog.Controls.Find("butSaveItem", true)[0];
					done.Focus();
					done.PerformClick();
				});
				list.AddItem();
				typing.Dispose();
				list.Finish();
			});

			Assert.Single(options);
			Assert.Equal(5.5, ((ChoiceListItem) ((ChoiceListOptionEntity) options[0].ProductOptionValueEntity).ChoiceListItems[0]).Price);
		}

		/// <summary>
		/// A product saved with one edit box option, Engraving, added with the option wizard.
		/// </summary>
		private Product RakeWithEngraving()
		{
			Product rake = blank.NewProduct("A1", "Rake", blank.NewCategory("Garden", null));
			AddOption(rake, "rbText", delegate(ITask wizard)
			{
				ITask text = Child(wizard, typeof(TextOptionEditorTask));
				Dialogs.FindControl(text, "txtTitle").Text = "Engraving";
				text.Finish();
			});
			return rake;
		}

		/// <summary>
		/// The message of the check that stops the wizard's Create Option.
		/// </summary>
		private static string Refusal(ITask option)
		{
			try
			{
				option.Finish();
			}
			catch (ValidationException refused)
			{
				return refused.Message;
			}
			return null;
		}

		[Fact]
		public void OptionTitledLikeAnotherOrListWithoutItemsIsRefusedWithItsSentence()
		{
			Product rake = RakeWithEngraving();
			string sameTitle = null;
			string noItems = null;
			bool choiceShown = false;

			AddOption(rake, "rbRadioButton", delegate(ITask wizard)
			{
				ITask list = Child(wizard, typeof(ChoiceListOptionEditorTask));
				Dialogs.FindControl(list, "txtTitle").Text = "Engraving";
				// Finish is tried on the wizard twice. The first try uses the title the product
				// already has, and the second a new title with no list items; each refusal's text
				// is kept for the asserts.
				sameTitle = Refusal(wizard);
				Dialogs.FindControl(list, "txtTitle").Text = "Handle";
				noItems = Refusal(wizard);
				((Button) Dialogs.FindControl(list, "btnPrevious")).PerformClick();
				choiceShown = Child(wizard, typeof(ChooseOptionEditorTask)) != null;
				wizard.Cancel();
			});

			Assert.Equal("This product already has an option with this title.", sameTitle);
			Assert.Equal("Please add at least one item to the list.", noItems);
			Assert.True(choiceShown);
		}

		[Fact]
		public void PreviousInTheOptionEditorShowsTheTypeChoiceAgain()
		{
			Product rake = blank.NewProduct("A1", "Rake", blank.NewCategory("Garden", null));
			bool shown = false;

			ProductOption[] options = AddOption(rake, "rbRadioButton", delegate(ITask wizard)
			{
				ITask list = Child(wizard, typeof(ChoiceListOptionEditorTask));
				((Button) Dialogs.FindControl(list, "btnPrevious")).PerformClick();
				ITask choice = Child(wizard, typeof(ChooseOptionEditorTask));
				RadioButton text = (RadioButton) Dialogs.FindControl(choice, "rbText");
				shown = text.Visible;
				text.Checked = true;
				((ChooseOptionEditorTask) choice).Next();
				ITask editBox = Child(wizard, typeof(TextOptionEditorTask));
				Dialogs.FindControl(editBox, "txtTitle").Text = "Engraving";
				editBox.Finish();
			});

			Assert.True(shown);
			Assert.Single(options);
			Assert.Equal(OptionType.Text, options[0].TypeOfOption);
		}

		[Fact]
		public void EditedOptionIsSavedWithTheOkButtonItsEditorShowsAndDroppedWithCancel()
		{
			Product rake = RakeWithEngraving();
			RootTask root = TaskFlowTests.StartRootTask();
			ProductEditorTask editor = EditFirstProduct(root, rake.CategoryId);

			// The first answer types a new title and then cancels, so the editor must still show
			// Engraving. The second answer types another title and uses OK, which must be visible
			// while an option is edited; the new title must then reach the saved product.
			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				dialog.Controls.Find("txtTitle", true)[0].Text = "Grip";
				// the visible Cancel of the two: the wizard's own stays hidden when editing
				foreach (Control cancel in dialog.Controls.Find("butCancel", true))
				{
					if (cancel.Visible)
					{
						((Button) cancel).PerformClick();
					}
				}
			});
			editor.EditSelectedOption();
			timer.Dispose();
			Assert.Equal("Engraving", editor.SelectedOption.Name);

			bool shown = false;
			// The flag is set inside the answer, so it can only be checked after
			// EditSelectedOption has returned.
			timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				dialog.Controls.Find("txtTitle", true)[0].Text = "Initials";
				Button ok = (Button) dialog.Controls.Find("butOK", true)[0];
				shown = ok.Visible;
				ok.PerformClick();
			});
			editor.EditSelectedOption();
			timer.Dispose();
			editor.Finish();
			root.Cancel();

			Assert.True(shown);
			Assert.Equal("Initials", ProductManagement.Catalogue.ActiveInstance.GetProductById(rake.Id).Options[0].Name);
		}

		[Fact]
		public void NewProductIsSavedInTheChosenCategory()
		{
			Category garden = blank.NewCategory("Garden", null);
			RootTask root = TaskFlowTests.StartRootTask();
			ProductsEditorTask products = StartProductList(root, garden.Id);

			// InsertRow opens a new-product editor under the list. Each child is finished after
			// checking that its category box shows the list's category.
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
			// The list's view holds the new product as soon as its editor finishes, without being
			// reloaded.
			Assert.Single(products.Data.DefaultView);
			root.Cancel();
		}

		[Fact]
		public void StockQuantityTypedAndLeftByTabIsSaved()
		{
			Product rake = blank.NewProduct("A1", "Rake", blank.NewCategory("Garden", null));
			RootTask root = TaskFlowTests.StartRootTask();
			ProductEditorTask editor = EditFirstProduct(root, rake.CategoryId);
			Control quantity = Dialogs.FindControl(editor, "intQuantity");
			// Making the up-down control the window's active control lets SelectNextControl move
			// focus away from it, as the Tab key would, so the control sees the typed text being
			// left.
			ContainerControl window = (ContainerControl) quantity.Parent.GetContainerControl();
			window.ActiveControl = quantity;
			// the user types into the up-down box's text box and leaves it by Tab
			quantity.Controls[1].Text = "2";
			window.SelectNextControl(quantity, true, true, true, true);
			editor.Finish();
			root.Cancel();

			Assert.Equal(2, ProductManagement.Catalogue.ActiveInstance.GetProductById(rake.Id).Quantity);
		}

		/// <summary>
		/// The names under the thumbnails of the product editor's Images tab.
		/// </summary>
		private static string ShownPictures(ITask editor)
		{
			// Item texts are joined without a separator, so one picture compares equal to its file
			// name, and two would read as one joined string.
			string names = "";
			foreach (ListViewItem item in ((ListView) Dialogs.FindControl(Child(editor, typeof(ProductMediaContentEditorTask)), "lvwImages")).Items)
			{
				names += item.Text;
			}
			return names;
		}

		[Fact]
		public void PictureChosenFromTheMediaLibraryIsStoredWithTheNewProductListedAtOnceAndShownWhenItIsEditedAgain()
		{
			// the media library classes its files by the active website's pages
			ZalmeLin.WebsiteManagement.Website website = TestWebsite.Open();
			Category garden = blank.NewCategory("Garden", null);
			IMediaLibrary library = website.MediaLibrary;
			// Two blank 30 by 20 PNGs are written: rake.png goes into the library now, and hoe.png
			// only before the Change attempt.
			string path = Path.Combine(MediaLibraryTestFeatures.NewWebsiteFolder(), "rake.png");
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(path, ImageFormat.Png);
				bitmap.Save(path.Replace("rake", "hoe"), ImageFormat.Png);
			}
			IMediaFile photo;
			// The file is added inside an editing scope, which is disposed before any product
			// editor opens.
			using (IMediaLibraryEditingScope scope = library.CreateEditingScope())
			{
				photo = scope.Files.AddNew(path);
			}
			RootTask root = TaskFlowTests.StartRootTask();
			ProductsEditorTask products = StartProductList(root, garden.Id);
			products.InsertRow();
			ProductEditorTask editor = (ProductEditorTask) Child(products, typeof(ProductEditorTask));
			Dialogs.FindControl(editor, "txtStockItemId").Text = "A1";
			Dialogs.FindControl(editor, "txtName").Text = "Rake";

			// The media chooser is modal inside AddImage; the answer picks rake.png from the
			// unattached-media category.
			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog) { MediaUsageTests.Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "rake.png"); });
			// an error the choice meets is answered, so that the test fails instead of waiting
			Dialogs.Answering(DialogResult.No, delegate { ((ProductMediaContentEditorTask) Child(editor, typeof(ProductMediaContentEditorTask))).AddImage(); return true; });
			timer.Dispose();
			Assert.Equal("rake.png", ShownPictures(editor));
			editor.Finish();
			Assert.Single(products.Data.DefaultView);
			Assert.True(products.IsEditOperationAllowed);

			// The stored picture row refers to the media library by ImageId, and its usage must
			// point back to the very file added above.
			ProductImage image = (ProductImage) Assert.Single(ProductManagement.Catalogue.ActiveInstance.GetProductByStockItemId("A1").ProductImageCollection.Rows);
			Assert.Same(photo, library.Usages[image.ImageId].File);
			// A second product list is started on the same root and its first product opened; it
			// must list the picture again.
			ProductEditorTask again = EditFirstProduct(root, garden.Id);
			Assert.Equal("rake.png", ShownPictures(again));

			// the reopened product has no picture selected, so Change has nothing to change
			using (IMediaLibraryEditingScope scope = library.CreateEditingScope())
			{
				scope.Files.AddNew(path.Replace("rake", "hoe"));
			}
			timer = Dialogs.AnswerDialog(delegate(Form dialog) { MediaUsageTests.Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "hoe.png"); });
			Dialogs.Answering(DialogResult.No, delegate { ((ProductMediaContentEditorTask) Child(again, typeof(ProductMediaContentEditorTask))).ChangeImage(); return true; });
			timer.Dispose();
			// Still rake.png: hoe.png was offered, but with no picture selected the list stays as
			// it was.
			Assert.Equal("rake.png", ShownPictures(again));
			root.Cancel();
			// The website is closed only after the root task has been cancelled.
			TestWebsite.Close(website);
		}
	}
}
