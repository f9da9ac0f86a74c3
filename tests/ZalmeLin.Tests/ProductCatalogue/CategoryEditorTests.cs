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
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		private delegate void Job();

		/// <summary>
		/// Runs the job while a timer fills the modal category editor it opens and presses Done.
		/// </summary>
		private static void Editing(CategoriesTreeEditorTask tree, string name, Job job)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (ITask editor in SettingsTests.Editors(tree))
				{
					if (editor is CategoryEditorTask && editor.IsAlive)
					{
						timer.Stop();
						Dialogs.FindControl(editor, "txtName").Text = name;
						editor.Finish();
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
		}

		[Fact]
		public void CategoryIsAddedEditedAndDeletedFromTheTree()
		{
			ProductManagement.Catalogue catalogue = ProductManagement.Catalogue.ActiveInstance;
			RootTask root = TaskFlowTests.StartRootTask();
			CategoriesTreeEditorTask tree = new CategoriesTreeEditorTask();
			Assert.True(tree.Start(root.CreateChildTaskContext(tree, catalogue)));
			Assert.Empty(catalogue.AllCategories);

			Editing(tree, "Garden", delegate { tree.AddCategory(); });
			Category garden = tree.SelectedCategory;
			Assert.Equal(new string[] { "Garden" }, Array.ConvertAll<Category, string>(catalogue.AllCategories, delegate(Category c) { return c.Name; }));
			Editing(tree, "Garden tools", delegate { tree.EditCategory(); });
			Assert.Equal("Garden tools", catalogue.GetCategoryById(garden.Id).Name);

			Dialogs.Answering(DialogResult.Yes, delegate { tree.DeleteCategory(); return true; });
			CategoryCollection left = new CategoryCollection();
			using (DBReader reader = new DBReader(catalogue.Connection, left.DefaultSelectQuery))
			{
				left.Read(reader);
			}
			foreach (Category category in left)
			{
				Assert.NotEqual(garden.Id, category.Id);
			}
			root.Cancel();
		}
	}
}
