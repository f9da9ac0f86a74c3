/*
 * Drives the category tree editor: it exposes the root categories, tracks the selected category,
 * and raises events so the bound tree and its command buttons can follow changes. Adding, editing
 * and deleting go through a modal CategoryEditorTask or a delete prompt, then raise the matching
 * Binded item event. A drag and drop in the tree is checked by QueryInsertCategory first, then
 * applied by InsertCategory, which saves the new parent and position and renumbers the affected
 * sibling nodes. Products dropped on a category are reassigned by setting SelectedDropCategory and
 * then DroppedProducts, in that order. A parent id of Int32.MinValue means the root level
 * throughout.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.Framework.NavigationHistory;
using ZalmeLin.Registration;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// Summary description for CategoriesTreeEditorTask.
	/// </summary>
	public class CategoriesTreeEditorTask : CatalogueTask
	{

		public event EventHandler SelectedCategoryChanged;
		public event EventHandler IsEditCategoryEnabledChanged;
		public event EventHandler IsDeleteCategoryEnabledChanged;
		public event EventHandler CategoriesChanged;
		public event EventHandler PreviewCategoryClick;

		/// <summary>
		/// Occures when a <see cref="Category">Category</see> is removed from object.
		/// </summary>
		[BindedPropertyEvent(@"Categories", BindedPropertyEventType.ItemRemoved)]
		public event BindedItemEventHandler CategoryRemoved;

		/// <summary>
		/// Occures when a <see cref="Category">Category</see> is updated in object.
		/// </summary>
		[BindedPropertyEvent(@"Categories", BindedPropertyEventType.ItemUpdated)]
		public event BindedItemEventHandler CategoryUpdated;

		/// <summary>
		/// Occures when a <see cref="Category">Category</see> is inserted to object.
		/// </summary>
		[BindedPropertyEvent(@"Categories", BindedPropertyEventType.ItemInserted)]
		public event BindedItemEventHandler CategoryInserted;

		public CategoriesTreeEditorTask()
		{

			// Relays every catalogue category change to this task's own CategoriesChanged
			// subscribers through Catalogue_CategoriesChanged.
			Catalogue.CategoriesChanged +=new EventHandler(Catalogue_CategoriesChanged);
		}
		public CategoryCollection Categories
		{
			get{
				// Only the root level is returned here; children are reached through each
				// category's Children.
				return Catalogue.Categories.GetRoot();
			}
		}

		#region "SELECT CATEGORY"
		private Category selectedCategory = null;
		public Category SelectedCategory
		{
			get
			{
				return selectedCategory;
			}
			// Every assignment raises the events, even when the value is unchanged, and each
			// non-null selection adds a navigation history entry.
			set
			{
					selectedCategory = value;
					
					OnSelectedCategoryChanged(EventArgs.Empty);
					
					// Runs after SelectedCategoryChanged, so handlers of the enabled-state events
					// already see the new selection.
					UpdateEditDeleteEnabledState();

					if( value != null )
					{
						NavigationHistoryManager.GetInstance().RegistryNavigate( new CategoryHistoryItem(this,value.Id,value.Name) );
					}

			}
		}

		public void UpdateEditDeleteEnabledState()
		{
			OnIsEditCategoryEnabledChanged( EventArgs.Empty );
			OnIsDeleteCategoryEnabledChanged( EventArgs.Empty );
		}

		public bool IsEditCategoryEnabled
		{
			get
			{
				return	( SelectedCategory != null );
			}
		}

		protected virtual void OnIsEditCategoryEnabledChanged(EventArgs e)
		{
			if( IsEditCategoryEnabledChanged != null )
			{
				IsEditCategoryEnabledChanged( this, e);
			}
		}


		public bool IsDeleteCategoryEnabled
		{
			get
			{
				return	( SelectedCategory != null );
			}
		}

		protected virtual void OnIsDeleteCategoryEnabledChanged(EventArgs e)
		{
			if( IsDeleteCategoryEnabledChanged != null )
			{
				IsDeleteCategoryEnabledChanged( this, EventArgs.Empty);
			}
		}

		#endregion


		#region "Edit Category"
		/// <summary>
		/// Quits silently when Activate fails; otherwise the update event is raised only when the
		/// modal editor ends with OK.
		/// </summary>
		public void EditCategory()
		{
			if( !Activate() )
				return;

			if( SelectedCategory != null )
			{
				if( EditCategory( SelectedCategory ))
				{
					NotifyCategoryUpdated( SelectedCategory );
				}
			}
			else
			{
				ShowPleaseSelectCategoryMessage();
			}
		}

		private void NotifyCategoryUpdated(Category updatedCategory)
		{
			if( CategoryUpdated != null )
			{
				CategoryUpdated( this, new BindedItemEventArgs( updatedCategory) );
			}
		}

		protected virtual void OnSelectedCategoryChanged(EventArgs e)
		{
			if( SelectedCategoryChanged != null )
			{
				SelectedCategoryChanged( this, e);
			}
		}
		#endregion
		#region "Preview Cartegory"
		public void PreviewCategory()
		{
			if( PreviewCategoryClick != null )
			{
				PreviewCategoryClick( this, EventArgs.Empty);
			}
		}
		#endregion
		#region "Delete Category"

		/// <summary>
		/// Delete marks the row and Save writes it, so the removal reaches storage before
		/// CategoryRemoved lets the tree drop the item.
		/// </summary>
		public void DeleteCategory()
		{
			if( !Activate() )
				return;

			if( SelectedCategory != null )
			{
				if( DialogUtils.ShowDeleteDialog( 
					SelectedCategory.Name
					) == DialogResult.Yes )
				{
					SelectedCategory.Delete();
					SelectedCategory.Save();
					Catalogue.Categories.Rows.Remove( SelectedCategory );
					NotifyCategoryRemoved( SelectedCategory );
				}
			}
			else
			{
				ShowPleaseSelectCategoryMessage();
			}
		}

		private static void ShowPleaseSelectCategoryMessage()
		{
			DialogUtils.ShowModalDialogue( 
						ResourceMgr.GetRS(typeof (CategoriesTreeEditorTask), "select_category_delete"),
						"Warning", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly);
		} 
		private void NotifyCategoryRemoved(Category removedCategory)
		{
			if( CategoryRemoved != null )
			{
				CategoryRemoved( this, new BindedItemEventArgs( removedCategory) );
			}
		}
		#endregion
		#region "Add New Category"
		public void AddCategory()
		{

			// Creates a sibling of the selected category by reusing its ParentId, or a root
			// category when nothing is selected.
			AddCategory( SelectedCategory != null ? SelectedCategory.ParentId : Int32.MinValue );
		}
		public void AddSubCategory()
		{
			// Creates a child of the selected category, or a root category when nothing is
			// selected.
			AddCategory( selectedCategory != null ? selectedCategory.Id : Int32.MinValue);
		}
		
		private void AddCategory( int parentCategoryId )
		{
			if( !Activate() )
				return;

			Category newCategory = new Category();
			newCategory.Insert();
			newCategory.ParentId = parentCategoryId;
			// Appends the new category after its siblings: a parent with 3 children gives position
			// 3, so indexes 0 to 2 stay as they are.
			newCategory.ListPosition = newCategory.ParentCategory != null ? ((CategoryCollection)newCategory.ParentCategory.Children).Categories.Count : Categories.Categories.Count;
				
			// The inserted row is reported and selected only when the editor returns OK.
			if( EditCategory( newCategory ) ) 
			{
				// The catalogue's categories (product editor's category box, other lists) hold the new one too.
				Catalogue.Categories.Rows.Add( newCategory );
				NotifyCategoryInserted( newCategory );
				SelectedCategory = newCategory;
			}
		}

		private bool EditCategory(Category category)
		{
			CategoryEditorTask	editTask = new CategoryEditorTask();

			// True only for TaskResult.OK; a cancelled or failed editor gives false and the caller
			// raises no event.
			return ( editTask.StartModal( CreateChildTaskContext(editTask, category)) == TaskResult.OK);
		}

		private void NotifyCategoryInserted(Category category)
		{
			if( CategoryInserted != null )
			{
				CategoryInserted( this, new BindedItemEventArgs(category, category.ListPosition) );
			}
		}

		#endregion
		#region "Insert Category on Drag&Drop"

		/// <summary>
		/// Applies a drop that QueryInsertCategory has allowed; the duplicate-name check throws
		/// before anything is saved, so a rejected move changes nothing.
		/// </summary>
		public void InsertCategory(ExItemEventArgs e)
		{
			using (WaitCursor wait = new WaitCursor())
			{
				Category parentCategory = (Category) e.ParentItem;
				Category movedCategory = (Category) e.Item;

				// Names are compared only when the category changes parent; a reorder inside the
				// same level skips the check.
				if ((parentCategory != null && movedCategory.ParentId != parentCategory.Id) ||
					(parentCategory == null && movedCategory.ParentId != Int32.MinValue))
				{
					string name = movedCategory.Name.Trim();
					CategoryCollection sameLevelCategories = Catalogue.GetCategoryCollectionByParentId((parentCategory != null ? parentCategory.Id : Int32.MinValue));

					foreach (Category cat in sameLevelCategories)
					{
						// Both names are trimmed but compared case-sensitively, so "Shoes "
						// matches "Shoes" while "shoes" does not.
						if (cat.Name.Trim().Equals(name))
						{
							throw new ValidationException(string.Format(ResourceCollection.RequireString("#CategoryExistsOnThisLevel"), name));
						}
					}
				}
				movedCategory.ParentId = parentCategory != null ? parentCategory.Id : Int32.MinValue;
				movedCategory.ListPosition = e.InsetedIndex;
				movedCategory.Save();

				NotifyCategoryInserted(movedCategory);

				SelectedCategory = movedCategory;
				// Runs after the moved category is saved, so renumbering starts from the tree's
				// node order after the drop.
				SuccessCategoryDragDrop(e.MovedNode, e.OldParentNode);
			} 
		}

		public void QueryInsertCategory(ItemCancelEventArgs e)
		{
			// Cancels a drop onto the dragged category itself or onto any of its descendants,
			// either of which would make a category its own ancestor.
			e.Cancel = ( e.ParentItem == e.Item) || ContainsCategory((Category)e.Item, (Category)e.ParentItem);
		}

		/// <summary>
		/// Walks up from category2 through its ParentCategory chain and returns true when category1
		/// is found as an ancestor. Example: for the chain A &gt; B &gt; C, ContainsCategory(A, C)
		/// checks B, then A, and returns true; a root category2 or a null one returns false.
		/// </summary>
		public static bool ContainsCategory(Category category1, Category category2)
		{
			if (category2==null)
				return false;

			if (category2.ParentCategory == null)
				return false;

			if (category2.ParentCategory.Equals(category1))
				return true;
			else
			{
				return ContainsCategory(category1, category2.ParentCategory); 
			}
		}

		#endregion
		#region "SuccessCategoryDragDrop"

		/// <summary>
		/// A move within one level passes the same collection twice, so that level is renumbered
		/// only once.
		/// </summary>
		public void SuccessCategoryDragDrop(TreeNodeCollection newParent, TreeNodeCollection oldParent)
		{
			FixListPositionOrdering(newParent);
			if (oldParent != newParent)
				FixListPositionOrdering(oldParent);
		}
		/// <summary>
		/// Makes each category's ListPosition equal to its node index and saves only the ones that
		/// differ; every node's Tag must hold a Category. Example: moving the node at index 0 to
		/// index 2 shifts the next two nodes to 0 and 1, and all three are saved.
		/// </summary>
		private static void FixListPositionOrdering(TreeNodeCollection nodes2Fix)
		{
			if (nodes2Fix==null)
				return;

			foreach (TreeNode node in nodes2Fix)
			{
				Category category = (Category)node.Tag;
				if (category.ListPosition != node.Index)
				{
					category.ListPosition = node.Index;
					category.Save();
				}
			}
		}
		#endregion "SuccessCategoryDragDrop"

		#region "AmbientValues"
		private Category selectedDropCategory = null;
		/// <summary>
		/// Target category for DroppedProducts; it must be set before DroppedProducts, whose setter
		/// reads its Id.
		/// </summary>
		public Category SelectedDropCategory
		{
			get
			{
				return selectedDropCategory;
			}
			set
			{
				selectedDropCategory = value;
			}
		}

		private DataRow[] droppedProducts = null;
		public DataRow[] DroppedProducts
		{
			get
			{
				return droppedProducts;
			}
			// Each row is read into a fresh Product, moved to the drop category and saved at once;
			// one catalogue change notification follows the whole batch.
			set
			{
				droppedProducts = value;

				if (droppedProducts != null)
				{
					foreach (DataRow row in droppedProducts)
					{
						Product product = new Product();
						// The product created above only supplies DefaultSelectQuery for the
						// reader.
						DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, product.DefaultSelectQuery);

						try
						{
							Product productTmp = new Product();
							reader.ReadData(row, productTmp);

							productTmp.CategoryId = this.selectedDropCategory.Id;
							productTmp.Save(true);
						}
						finally
						{
							if (reader != null)
							{
								reader.Dispose();
							}
						}
					}

					Catalogue.ActiveInstance.ForseCatalogueChanged();
				}
			}
		}
		#endregion

		#region "Processing"
		/// <summary>
		/// Selects the first root category, or null when the root is empty, then raises
		/// SelectedCategoryChanged once more beyond the setter's own event.
		/// </summary>
		protected override void AfterFirstTaskActivated()
		{
			base.AfterFirstTaskActivated();
			
			CategoryCollection categorys = Categories;
			if( categorys.Rows.Count == 0)
			{
				SelectedCategory = null;
			}
			else
			{
				SelectedCategory = (Category)this.Categories.Rows[0];			
			}			
			
			OnSelectedCategoryChanged(EventArgs.Empty);					
		}

		protected override void ActivationProcessEndedOnThisTask()
		{
			base.ActivationProcessEndedOnThisTask ();
			
			// Hands this task back to its parent task through RunActivateOnce when activation ends
			// here.
			Context.ParentTask.RunActivateOnce( this );
		}
		#endregion


		private void Catalogue_CategoriesChanged(object sender, EventArgs e)
		{
			if (CategoriesChanged!=null) 
			{
				CategoriesChanged(this, EventArgs.Empty);
			}
		}

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate ();
		}


		/// <summary>
		/// Does nothing when the root is empty; otherwise subscribers first get a change to no
		/// selection and then a change to the first root row.
		/// </summary>
		public void SelectFirstCategory()
		{
			CategoryCollection categorys = this.Categories;
			if( categorys!=null )
			{		
				if (categorys.Rows.Count > 0)
				{
					SelectedCategory = null;
					SelectedCategory = (Category)categorys.Rows[0];
				}
			}	
		}	
	}
}
