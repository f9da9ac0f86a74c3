/*
 * Lists the products of one category in an editable grid and handles deleting, copying and
 * switching to previews. Setting CategoryId calls SetFilter, which stores the numeric category
 * filter and rebuilds the task title. Each data refresh copies the grid rows into
 * ProductsInCategory and raises ProductsInCategoryChanged. Deletion goes through DeleteCurrentRow,
 * which deletes either the current row or every row in SelectedRows, and each row passes through
 * DeleteRow. DeleteRow checks component, featured-list and special-offer dependencies in the
 * database before the base delete runs. Preview requests leave through the SwithToTab event for an
 * owning task to act on.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using NLog;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CategoryEditors;

namespace ZalmeLin.ProductManagement.ProductEditors
{
	/// <summary>
	/// Products editor task.
	/// </summary>
	public class ProductsEditorTask : BaseCollectionBridge
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ProductsEditorTask));
		
		public event EventHandler ProductsInCategoryChanged;
		public event SwithToTabHandler SwithToTab;

		private ProductCollection products = new ProductCollection();


		/// <summary>
		/// int.MinValue means no category is chosen; while the id stays negative,
		/// IsInsertOperationAllowed returns false.
		/// </summary>
		private int categoryId = int.MinValue;
		/// <summary>
		/// Cleared and refilled with the grid's DataRow objects on every AfterUpdateDataTable, and
		/// exposed as an IList through ProductsInCategory.
		/// </summary>
		private ArrayList productsInCategory = new ArrayList();
		/// <summary>
		/// Set by callers; more than one row switches DeleteCurrentRow to the batch path, and the
		/// SelectedProduct setter searches only these rows.
		/// </summary>
		private DataRow[] selectedRows;
		/// <summary>
		/// Category id parsed from the active CategoryId filter, or -1 after a filter on another
		/// column or with a null value; RefreshTitle adds a category name only when it is above -1.
		/// </summary>
		private int filterColumnId = -1;
		
		#region Properites

		protected override AbstractDbObjectEntity Collection
		{
			get { return this.Products; }
		}

		protected ProductCollection Products
		{
			get { return products; }
		}

		
		protected override Type RowEditorTaskType
		{
			get { return typeof (ProductEditorTask); }
		}

		public override bool IsGroupingAllowed
		{
			get { return false; }
		}

		public override bool IsInsertOperationAllowed
		{
			get
			{
				// Insert is refused for the initial int.MinValue and for any other negative
				// category id, so a category must be chosen first.
				return base.IsInsertOperationAllowed && !(this.categoryId < 0);
			}
		}

		public int CategoryId
		{
			get
			{
				return this.categoryId;
			}
			set
			{
				this.categoryId = value;
				// The grid is refiltered on every assignment, even when the id is unchanged, and
				// SetFilter also rebuilds the title.
				SetFilter("CategoryId", this.categoryId);
			}
		}

		public DataRow[] SelectedRows
		{
			get { return this.selectedRows; }
			set { this.selectedRows = value; }
		}

		public object SelectedProduct
		{
			get
			{
				// Each get builds a new Product and fills it by reading CurrentRow through the
				// product's default select query.
				Product product = new Product();
				using (DBReader dbReader = new DBReader(Catalogue.ActiveInstance.Connection, product.DefaultSelectQuery))
				{
					dbReader.ReadData(this.CurrentRow, product);
				}
				return product;
			}
			set
			{
				Product product = (Product) value;
				if (product != null && product != new Product() && product.Id > 0)
				{
					foreach (DataRow row in this.selectedRows)
					{
						// Ids are compared as text, ignoring case. A row with Id 42 matches a
						// product with Id 42, becomes current and forces a data change; if no
						// selected row matches, the current row stays as it was.
						if (string.Compare(row["Id"].ToString(), product.Id.ToString(), true) == 0)
						{
							this.CurrentRow = row;
							this.ForseDataChanged(true);
							return;
						}
					}
				}
				return;			
			}
		}

		public IList ProductsInCategory
		{
			get { return this.productsInCategory; }
		}

		public override bool IsDeleteOperationAllowed
		{
			get
			{
				// With several rows selected, delete is allowed whatever the base class decides
				// for the current row.
				if (this.selectedRows != null && this.selectedRows.Length > 1)
				{
					return true;
				}
				return base.IsDeleteOperationAllowed;
			}
		}

		public int CurrentProductId
		{
			// Gives int.MinValue when there is no current row.
			get { return GetProductIdByRow(CurrentRow); }
		}
		
		#endregion

		protected override void SetUp()
		{
			base.SetUp();
		}

		public override void SetFilter(string filterColumn, object filtrValue)
		{
			// Reset first, so a filter on any other column, or a null value, leaves no category
			// name in the title.
			this.filterColumnId = -1;
			base.SetFilter (filterColumn, filtrValue);
			if (filterColumn.ToLower() == "CategoryId".ToLower() && filtrValue != null)
			{
				// Reads the value back from the base filter and parses its text, so the stored
				// value must print as an integer.
				filterColumnId = int.Parse(GetFilterColumnValue(filterColumn).ToString());				
			}
			RefreshTitle();
		}

		public void RefreshTitle()
		{
			// With filterColumnId 7 the title becomes this prefix plus the name of category 7;
			// with -1 or int.MinValue it stays the bare prefix.
			string newTitle = "Review Products In ";
			if (this.filterColumnId > -1)
			{
				newTitle += Catalogue.ActiveInstance.GetCategoryById(filterColumnId).Name;
			}
			base.TaskTitle = newTitle;
		}

		protected override void AfterUpdateDataTable()
		{
			base.AfterUpdateDataTable ();
			productsInCategory.Clear();
			// The same list instance is cleared and refilled, so anyone holding the IList from
			// ProductsInCategory sees the new rows.
			productsInCategory.AddRange(Data.Rows);

			if (this.ProductsInCategoryChanged != null)
			{
				ProductsInCategoryChanged(this, EventArgs.Empty);
			}

		}
		
		public override bool DeleteCurrentRow()
		{
			bool res = false;
			
			// With zero or one selected row, the current row is deleted and DeleteRow asks its own
			// confirmation question.
			if (SelectedRows == null || SelectedRows.Length <= 1)
			{
				res = this.DeleteRow(this.CurrentRow, true);
			}
			else
			{

				string confirmMessage = string.Format(ResourceMgr.GetRS(GetType(),"#multi_delete_products"), SelectedRows.Length);

				// 1. Ask them want to delete
				if (DialogUtils.ShowDeleteDialog(confirmMessage) == DialogResult.Yes)
				{
					int deletedProductCount = 0;
					
					using (WaitCursor waitCursor = new WaitCursor())
					{
						// One confirmation covers the whole batch, so each row is deleted with
						// askQuestion false after CurrentRow is moved to it. Rows whose DeleteRow
						// returns false are not counted: with 5 rows selected and 2 blocked by
						// dependencies, the message reports 3.
						foreach (DataRow row in SelectedRows)
						{
							CurrentRow = row;
							if (this.DeleteRow(row, false))
							{
								deletedProductCount ++;
							}
						}
					}
						
					// The grid is refreshed once after the loop, not once per row.
					ForseDataChanged(true);
					confirmMessage = string.Format(ResourceMgr.GetRS(GetType(),"#deleted_product_count"), deletedProductCount);
					DialogUtils.ShowInformation(confirmMessage);
					// True once the user has confirmed, even if no row was actually deleted.
					res = true;

				}
				else
				{
					res = false;
				}
			}
			return res;
		}
		

		protected override bool DeleteRow(DataRow row, bool askQuestion)
		{

			// All three dependency queries run before any dialog appears; the dialogs then come in
			// the order component, featured list, special offer.
			int productId = GetProductIdByRow(row);

			//1. Check all components of this product
			ProductComponentCollection pcc =
				(ProductComponentCollection)Activator.CreateInstance(typeof (ProductComponentCollection));
			using (DBReader dbReader =
				new DBReader(Catalogue.ActiveInstance.Connection, pcc.OnlyComponentSelectQuery(productId)))
			{
				pcc.Read(dbReader);
			}
			

			// Any row from the component-only query means the product is used as a component,
			// which blocks the delete.
			bool HasDependecy = pcc.Rows.Count > 0;			
			
			//2. Check items with selected special offer
			ProductComponentCollection soc =
				(ProductComponentCollection)Activator.CreateInstance(typeof (ProductComponentCollection));
			using (DBReader dbReader =
				new DBReader(Catalogue.ActiveInstance.Connection, soc.OnlySpecialOfferSelectQuery(productId)))
			{
				soc.Read(dbReader);
			}
			bool HasSpecialOfferDependency = soc.Rows.Count > 0;

			//3. Check featured product lists holding this product
			ProductListProductCollection plpc =
				(ProductListProductCollection)Activator.CreateInstance(typeof (ProductListProductCollection));
			plpc.SelectAll = true;
			bool HasFeaturedDependency;
			using (DBReader dbReader =
				new DBReader(Catalogue.ActiveInstance.Connection, plpc.FeaturedOnlySelectedQuery(productId)))
			{
				plpc.Read(dbReader);
	
				HasFeaturedDependency = (plpc.Rows.Count > 0);
			}

			// Deletion stops here: the owner name comes from the first component row, the user is
			// told, and false is returned before anything is written.
			if (HasDependecy)
			{
				// only product component belongs to one product
				int ownerProductId = ((ProductComponent)pcc.Rows[0]).ProductId;
				Product ownerProduct = Catalogue.ActiveInstance.GetProductById(ownerProductId);
				
				string confirmMessage = string.Format(ResourceMgr.GetRS(GetType(),"delete_component_part_message"), ownerProduct.Name);
				DialogUtils.ShowModalDialogue(confirmMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information,
				                              MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
				return false;
			}

			// If the user agrees, the featured list entries in plpc are deleted first; if not, the
			// whole delete is cancelled.
			if (HasFeaturedDependency)
			{
				string confirmMessage = ResourceMgr.GetRS(GetType(),"delete_featured_product_message");
				if (DialogUtils.ShowYesNoDialog(confirmMessage) == DialogResult.Yes)
				{
					this.DeleteItems(plpc);
				}
				else
				{
					return false;
				}
			}


			if (HasSpecialOfferDependency)
			{
				string message = ResourceMgr.GetRS(GetType(),"delete_special_offer_message");
				if (DialogUtils.ShowYesNoDialog(message) == DialogResult.Yes)
				{
					// The ProductId of each special-offer row is collected, those products are
					// loaded by id, and each is deleted and written back. The catalogue is flagged
					// as changed only if at least one product was loaded.
					int[] ids = this.GetIdArray(soc);
					//1. Delete products
					ProductCollection products = new ProductCollection();
				
					using (DBReader dbReader2 = new DBReader(Catalogue.ActiveInstance.Connection,products.GetSelectedQueryByIdArray(ids)))
					{
						products.Read(dbReader2);
					}

					using (DBReader dbReader =
						new DBReader(Catalogue.ActiveInstance.Connection, products.DefaultSelectQuery))
					{
						bool needForseChangeCatalogue = false;
						foreach (Product product in products)
						{
							product.Delete();
							product.Write(dbReader);
							needForseChangeCatalogue = true;
						}
						
						if (needForseChangeCatalogue)
						{
							Catalogue.ActiveInstance.ForseCatalogueChanged();
						}
						
					}
				}
				else
				{
					return false;
				}
			}
						
			// Reached only when no dependency blocked the delete; the base class performs the row
			// delete and asks its own question when askQuestion is true.
			return base.DeleteRow (row, askQuestion);
		}

		/// <summary>
		/// Deletes each row of the collection through its own reader on that row's default select
		/// query, then flags the catalogue change once; an empty collection does nothing.
		/// </summary>
		private void DeleteItems(AbstractDbObjectEntity list)
		{
			bool needForseChangeCatalogue = false;
			foreach (AbstractDbRowEntity item in list.Rows)
			{
				using (DBReader dbReader =
					new DBReader(Catalogue.ActiveInstance.Connection, item.DefaultSelectQuery))
				{
					item.Delete();
					item.Write(dbReader);
					needForseChangeCatalogue = true;
				}
			}
			
			if (needForseChangeCatalogue)
			{
				Catalogue.ActiveInstance.ForseCatalogueChanged();
			}
		}
		
		
		/// <summary>
		/// Copies each row's ProductId, not the component's own id, into an array of the same
		/// length, in row order.
		/// </summary>
		private int[] GetIdArray(ProductComponentCollection components)
		{
			int[] ids = new int[components.Rows.Count];
			int counter = 0;
			foreach (ProductComponent c in components.Rows)
			{
				ids[counter] = c.ProductId;
				counter++;
			}
			return ids;
		}
		
		protected static int GetProductIdByRow(DataRow productRow)
		{
			if (productRow != null)
			{
				// The Id column must hold a boxed int for this cast to succeed.
				return (int) productRow["Id"];
			}
			return int.MinValue;
		}

		public virtual void OnSwitchToTab(SwithToTabEventArgs tabIndex)
		{
			if (this.SwithToTab != null)
			{
				SwithToTab(this, tabIndex);
			}
		}

		public void PreviewProduct()
		{
			// Switch to product preview
			OnSwitchToTab(new SwithToTabEventArgs(PreviewMode.PreviewProduct));
		}

		public void PreviewCategory()
		{
			// Switch to category preview
			OnSwitchToTab(new SwithToTabEventArgs(PreviewMode.Category));			
		}
		
		public void CopyProduct()
		{
			// Copies the current product, makes its StockItemId and Name unique in the catalogue,
			// saves the copy and then inserts it as a grid row.
			int productId = GetProductIdByRow(CurrentRow);
			Product product = Catalogue.ActiveInstance.GetProductById(productId);
			Product item = (Product) product.CreateCopy();
			item.StockItemId = this.CreateNoDuplicatesField(Catalogue.ActiveInstance,"StockItemId", item.StockItemId);
			item.Name = this.CreateNoDuplicatesField(Catalogue.ActiveInstance,"Name", item.Name);
			item.Save(true);
			this.InsertRow(item, true);
		}

		private string CreateNoDuplicatesField(Catalogue catalogue, string columnName, string possibleId)
		{
			int count = 0;
			string id = possibleId;
			ProductCollection col;
			while (true)
			{
				// Each pass asks the catalogue for products whose column equals the candidate, and
				// the first candidate with no match is returned.
				col = (ProductCollection)catalogue.Exists(typeof(ProductCollection), columnName, id);
				if (col.Rows.Count == 0)
				{
					return id;
				}
				count++;
				// Each retry appends a space and four uppercase characters of a new GUID to the
				// original value, not to the last candidate, so "Chair" may become "Chair 9C1E".
				id = possibleId + " " + Guid.NewGuid().ToString().ToUpper().Substring(0,4);
			}
			
		}

		protected override void ActivationProcessEndedOnThisTask()
		{
			base.ActivationProcessEndedOnThisTask ();
			// race the category tree editor
			this.Context.ParentTask.RunActivateOnce(this);
		}

		public override ITaskContext CreateChildTaskContext(ITask childTask, object childTaskModelObject, TaskAction taskAction)
		{			
			ITaskContext autoCreatedTaskContext = base.CreateChildTaskContext (childTask, childTaskModelObject, taskAction);
			// Keeps the type, model, parent, root and action of the base context, but takes the
			// TaskUiContext from the parent task's own context, so child editors are placed in the
			// parent's UI.
			return new TaskContext(autoCreatedTaskContext.TaskType,autoCreatedTaskContext.ObjectEditor.Model,autoCreatedTaskContext.ParentTask,autoCreatedTaskContext.RootTask,base.Context.ParentTask.Context.TaskUiContext,autoCreatedTaskContext.TaskAction);
		}
	}
}
