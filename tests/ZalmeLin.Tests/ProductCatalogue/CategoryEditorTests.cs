/*
 * The category tree's add, edit and delete links are tested against a fresh blank catalogue. Each
 * test instance gets that catalogue from its own CatalogueTests object. Editing runs a link's
 * action while a timer fills in the modal category editor that the action opens. Delete prompts
 * are answered through the Dialogs helpers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CategoryEditors;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// Adding, editing and deleting categories with the category tree's links: each opens the modal
	/// category editor or asks before deleting.
	/// </summary>
	[Collection("EditFlow")]
	public class CategoryEditorTests : IDisposable
	{
		/// <summary>
		/// Constructing this runs the CatalogueTests constructor, which sets up a new database and
		/// Catalogue.ActiveInstance for this test.
		/// </summary>
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		private delegate void Job();

		/// <summary>
		/// Runs the job while a timer fills the modal category editor it opens (a null name types nothing)
		/// and presses Done, or Cancel; gives the name the editor showed.
		/// </summary>
		private static string Editing(CategoriesTreeEditorTask tree, string name, bool done, Job job)
		{
			// Stays null if no category editor appeared before the job returned.
			string shown = null;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (ITask editor in SettingsTests.Editors(tree))
				{
					if (editor is CategoryEditorTask && editor.IsAlive)
					{
						// Stopped before the editor is closed, so later ticks cannot reach another
						// editor.
						timer.Stop();
						shown = Dialogs.FindControl(editor, "txtName").Text;
						if (name != null)
						{
							Dialogs.FindControl(editor, "txtName").Text = name;
						}
						if (done)
						{
							editor.Finish();
						}
						else
						{
							editor.Cancel();
						}
					}
				}
			};
			timer.Start();
			try
			{
				job();
			}
			finally
			{
				timer.Dispose();
			}
			return shown;
		}

		/// <summary>
		/// The category tree editor of the active catalogue, started under the root task.
		/// </summary>
		private static CategoriesTreeEditorTask StartTree(RootTask root)
		{
			CategoriesTreeEditorTask tree = new CategoriesTreeEditorTask();
			Assert.True(tree.Start(root.CreateChildTaskContext(tree, ProductManagement.Catalogue.ActiveInstance)));
			return tree;
		}

		[Fact]
		public void CategoryIsAddedEditedAndDeletedFromTheTree()
		{
			ProductManagement.Catalogue catalogue = ProductManagement.Catalogue.ActiveInstance;
			RootTask root = TaskFlowTests.StartRootTask();
			CategoriesTreeEditorTask tree = StartTree(root);
			Assert.Empty(catalogue.AllCategories);

			Editing(tree, "Garden", true, delegate { tree.AddCategory(); });
			// AddCategory leaves the new category selected.
			Category garden = tree.SelectedCategory;
			Assert.Equal(new string[] { "Garden" }, Array.ConvertAll<Category, string>(catalogue.AllCategories, delegate(Category c) { return c.Name; }));
			Editing(tree, "Garden tools", true, delegate { tree.EditCategory(); });
			Assert.Equal("Garden tools", catalogue.GetCategoryById(garden.Id).Name);

			Dialogs.Answering(DialogResult.Yes, delegate { tree.DeleteCategory(); return true; });
			// The categories are read from the database, so the deleted row must be absent there
			// too.
			CategoryCollection left = new CategoryCollection();
			using (DBReader reader = new DBReader(catalogue.Connection, left.DefaultSelectQuery))
			{
				left.Read(reader);
			}
			foreach (Category category in left)
			{
				Assert.NotEqual(garden.Id, category.Id);
			}

			Editing(tree, "Kitchen", true, delegate { tree.AddCategory(); });
			// With Garden deleted, the new category takes list position 0.
			Assert.Equal(0, tree.SelectedCategory.ListPosition);
			Assert.Equal(new string[] { "Kitchen" }, Array.ConvertAll<Category, string>(catalogue.AllCategories, delegate(Category c) { return c.Name; }));
			root.Cancel();
		}

		[Fact]
		public void DeleteAsksWithTheCategoryNameEvenWhenItIsAlsoAStringKey()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			CategoriesTreeEditorTask tree = StartTree(root);
			Editing(tree, "productoption", true, delegate { tree.AddCategory(); });

			string asked = null;
			// The timer answers the confirmation dialog and records its message. The name
			// "productoption" must appear in the message as typed.
			Timer timer = Dialogs.AnswerDialog(typeof(CommonDialogFrame), delegate(Form dialog) { asked = dialog.Controls.Find("lblMessage", true)[0].Text; });
			tree.DeleteCategory();
			timer.Dispose();
			Assert.Equal("Do you really want to delete \"productoption\"?", asked);
			root.Cancel();
		}

		[Fact]
		public void CancelledCategoryRenameLeavesTheCategoryAsItWas()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			CategoriesTreeEditorTask tree = StartTree(root);
			Editing(tree, "Hats", true, delegate { tree.AddCategory(); });
			Category hats = tree.SelectedCategory;

			Editing(tree, "Caps", false, delegate { tree.EditCategory(); });
			// After the cancelled rename, the editor is opened again with no typing and closed
			// with Done. It must show and keep "Hats".
			Assert.Equal("Hats", Editing(tree, null, true, delegate { tree.EditCategory(); }));
			Assert.Equal("Hats", ProductManagement.Catalogue.ActiveInstance.GetCategoryById(hats.Id).Name);
			root.Cancel();
		}
	}
}
