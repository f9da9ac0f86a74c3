/*
 * Connects a database-backed entity collection to a DataTable that a grid can bind to, and runs
 * edit, insert, delete, filter and reorder operations on its rows. Subclasses supply Collection
 * and RowEditorTaskType. SetUp must run before the move properties are read, since they use
 * blankRow. Data loads lazily: UpdateDataTable reads the collection with a query that ComposeQuery
 * builds from the current filter, copies each entity into a DataRow, applies the same filter as a
 * view RowFilter and raises RowCountChanged. Changes are written through entities with DBReader,
 * then ForseDataChanged clears CurrentRow and either reloads here or asks the catalogue to signal
 * a change.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DB;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for BaseCollectionBridge.
	/// </summary>
	public class BaseCollectionBridge : CatalogueTask, IEntityCollectionEditorTask
	{
		#region Fields (3)

		/// <summary>
		/// Row selected in the GUI; the CurrentRow setter raises change events only when the
		/// reference actually differs.
		/// </summary>
		private DataRow currentRow = null;
		/// <summary>
		/// Built lazily by the Data getter and replaced on every UpdateDataTable, so DataRow
		/// references from an earlier table go stale after a reload.
		/// </summary>
		private System.Data.DataTable dataTable = null;
		/// <summary>
		/// Maps filter column name to value; it drives both the SQL parameters in ComposeQuery and
		/// the view RowFilter in GetFilterAsString.
		/// </summary>
		private Hashtable lastFilter = new Hashtable();
		/// <summary>
		/// Cache filled on the first read of PkNames and never reset afterwards.
		/// </summary>
		private string[] pkNames = null;
		// collection entity, used for static operations. Once created, never changes.

		private AbstractDbRowEntity blankRow = null;

		#endregion Fields 

		#region Constructors (1)

		public BaseCollectionBridge()
		{
		}

		#endregion Constructors 

		#region Properties (18)


		public string RowEntityDisplayName
		{
			// The resource key comes from the row type's name in lower case, so a row type named
			// Brand is looked up as "db_object_brand"; blankRow must already be set by SetUp.
			get { return ResourceMgr.GetRS(this.GetType(), "db_object_" + blankRow.GetType().Name.ToLower()); }
		}

		/// <summary>
		/// The base version throws, so a subclass must override this before
		/// IsInsertOperationAllowed, IsEditOperationAllowed or CreateRowEditorTask is used.
		/// </summary>
		protected virtual Type RowEditorTaskType
		{
			get { throw new NotImplementedException(string.Format("Must be implemented in \"{0}\"", this)); }
		}

		/// <summary>
		/// The base version throws; nearly every operation here reads it, so subclasses must return
		/// their entity collection.
		/// </summary>
		protected virtual AbstractDbObjectEntity Collection
		{
			get { throw new NotImplementedException(string.Format("Must be implemented in \"{0}\"", this)); }
		}

		/// <summary>
		/// Gets a DataTable object, which can be used to populate a data grid.
		/// </summary>
		public System.Data.DataTable Data
		{
			get
			{
				// A null table means nothing has been loaded yet, so the first read triggers the
				// database query.
				if (dataTable == null)
				{
					UpdateDataTable();
				}
				return dataTable;
			}
		}

		/// <summary>
		/// Reads (rereads) date table.
		/// </summary>
	
		protected void UpdateDataTable()
		{
			// dataTable is assigned before anything below reads Data, so the Data getter here
			// returns the new table and does not start another load.
			dataTable = CreateData();

			// Applies the same filter that ComposeQuery put into the SQL, so RowCount counts only
			// the rows that fall inside the filter.
			dataTable.DefaultView.RowFilter = GetFilterAsString();
			// Selects a row only when none is selected; ForseDataChanged clears CurrentRow first
			// so that a reload selects again. Rows[0] is the first row of the table, not of the
			// filtered view.
			if (RowCount > 0 && CurrentRow == null)
			{
				CurrentRow = Data.Rows[0];
			}
			AfterUpdateDataTable();
		}

		/// <summary>
		/// Called from UpdateDataTable after it is finished.
		/// </summary>
		protected virtual void AfterUpdateDataTable()
		{
			OnRowCountChanged(EventArgs.Empty);
		}
		
		/// <summary>
		/// Reads all data into temporary DataTable.
		/// </summary>
		/// <returns>Created data table with data from database.</returns>
		private System.Data.DataTable CreateData()
		{
			System.Data.DataTable aResult= new System.Data.DataTable();
			// The wait cursor stays up for the whole query and copy, and the using block restores
			// it even if the read throws.
			using(WaitCursor waitCursor = new WaitCursor())
			{
				//read collection object
				string cmdTxt = ComposeQuery(Collection);
				// FilterValues are passed in the same order as FilterColumns, which is the order
				// ComposeQuery used to write the ":column" parameters.
				using(DBReader dbReader = new DBReader(
					Catalogue.ActiveInstance.Connection, 
					cmdTxt, FilterValues, true))
				{
					//read data in
					dbReader.ReadData(Collection);
					// The table's columns come from a fresh empty row entity, so they match what
					// WriteData fills in for each element.
					dbReader.GetEmptyDataTable(ref aResult, Collection.CreateEmptyRow());
					DataRow aResultRow;
					// Rows are added in the order the collection enumerates, and
					// GetDataRowByDbRowObject depends on that order to map an entity's index in
					// Collection.Rows to a DataRow.
					foreach(AbstractDbRowEntity element in Collection)
					{
						//create data row
						aResultRow = aResult.NewRow();
						dbReader.WriteData(aResultRow, element);
						//add data row to table
						aResult.Rows.Add(aResultRow);
					}
				}

			}
			return aResult;
		}

		/// <summary>
		/// Searches a data row by appropriate entity object.
		/// </summary>
		/// <param name="dbRowObject">Entity object that we're seaching a DataRow, that
		/// corresponds to this object.</param>
		/// <returns>Found DataRow.</returns>
		public DataRow GetDataRowByDbRowObject(AbstractDbRowEntity dbRowObject)
		{
			// Matches by position only. A negative index (entity not in the collection) or an
			// index past the loaded rows gives null.
			int Index = Collection.Rows.IndexOf(dbRowObject);

			if (Index < 0 || Index >= Data.Rows.Count)
			{
				return null;
			}

			return Data.Rows[Index];
		}

		/// <summary>
		/// Example: query "SELECT * FROM T ORDER BY Name" with a filter on BrandId. No "where" is
		/// found, so the clause starts " WHERE " and grows to " WHERE  BrandId = :BrandId AND". The
		/// trailing " AND" is cut off, and the clause is spliced in before "ORDER BY". A column
		/// already present as "col = :" is skipped. If every column is skipped, the clause no
		/// longer ends with " AND", so it becomes empty.
		/// </summary>
		private string ComposeQuery(AbstractDbObjectEntity dbObject)
		{
			string cmdTxt= dbObject.DefaultSelectQuery;
												
			if (IsFilterApplied)
			{
				string where = "";
				if (cmdTxt.ToLower().IndexOf("where") == -1)
				{
					where = " WHERE ";
				}
				else
				{
					where = " AND ";
				}
				string filter;
				foreach (string fltr in FilterColumns)
				{
					filter= String.Format("{0} = :", fltr);
					if (cmdTxt.ToLower().IndexOf(filter.ToLower()) == -1)
					{
						where += String.Format(" {0} = :{0} AND", fltr);
					}
				}
				//strip of trailing "AND"
				where = where.EndsWith(" AND") ? where.Substring(0, where.Length-4) : "";

				int orderByPos = cmdTxt.ToLower().IndexOf("order by");
				if (orderByPos == -1)
				{
					cmdTxt = cmdTxt + where;
				}
				else
				{
					// Substring up to orderByPos-1 drops the one character just before "order by",
					// usually a space, which is then put back explicitly.
					string s =cmdTxt.Substring(0, orderByPos-1) + " " + where;
					s = s + " " + cmdTxt.Substring(orderByPos, cmdTxt.Length - orderByPos);
					cmdTxt = s;
				}

			}

			// Every result, filtered or not, goes through this final adjustment.
			return AbstractDbEntity.FixOrderWithWhereSelectBug(cmdTxt);
		}

		protected virtual void OnDataChanged(EventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		/// <summary>
		/// Gets or sets current (selected in GUI) row of this bridge.
		/// </summary>
		public virtual DataRow CurrentRow
		{
			get
			{
				return currentRow;
			}
			set
			{
				// Assigning the same row again does nothing, so none of the four notifications
				// fire.
				if (currentRow != value)
				{
					currentRow = value;
					OnCurrentRowChanged(EventArgs.Empty);
					OnIsInsertOperationAllowedChanged();
					OnIsEditOperationAllowedChanged();
					OnIsDeleteOperationAllowedChanged();
				}
			}
		}

	
		protected virtual void OnCurrentRowChanged(EventArgs e)
		{
			if (CurrentRowChanged != null)
				CurrentRowChanged(this, e);
		}


		/// <summary>
		/// Gets an array of string data, that 
		/// represents a primary key names.
		/// </summary>
		public string[] PkNames
		{
			get
			{
				// Filled from a throwaway empty row entity. If the entity declares no primary
				// keys, all storable property names are used as the key instead.
				if (pkNames == null)
				{
					AbstractDbRowEntity dbRowEntity = Collection.CreateEmptyRow();
					pkNames = new string[dbRowEntity.GetPkNames().Count];
					dbRowEntity.GetPkNames().CopyTo(pkNames, 0);
					if (pkNames.Length == 0)
					{
						pkNames = new string[dbRowEntity.StorablePropertiesNames.Count];
						dbRowEntity.StorablePropertiesNames.CopyTo(pkNames, 0);
					}
				}
				return pkNames;
			}
		}


		#endregion Properties (18)

		#region Events (11)

		// Fires when current row (selected in GUI) changes
		public event EventHandler CurrentRowChanged;

		public event EventHandler DataChanged;

		
		public event EventHandler IsInsertOperationAllowedChanged;


		public event EventHandler IsEditOperationAllowedChanged;


		public event EventHandler IsDeleteOperationAllowedChanged;

		
		public event EventHandler IsMoveUpOperationAllowedChanged;

										
		public event EventHandler IsMoveDownOperationAllowedChanged;

		

		public event EventHandler RowCountChanged;
		#endregion Events 
		/// <summary>
		/// Key passed to ResourceCollection.RequireString in DeleteRow to get the text for the
		/// delete prompt.
		/// </summary>
		public enum CatalogueStringKeys
		{
			ObjectDisplayName

		}
		private bool IsRowMetaDataComplete
		{
			get
			{
				// Because the base RowEditorTaskType throws, this property throws rather than
				// returning false when a subclass has not overridden it.
				return (RowEditorTaskType != null);
			}
		}

		/// <summary>
		/// Gets a bool value indicating if user can insert 
		/// new data of this collection and invoke 
		/// appropriate AddRow command.
		/// </summary>
		public virtual bool IsInsertOperationAllowed
		{
			get { return IsRowMetaDataComplete; }
		}

		/// <summary>
		/// Gets a bool value indicating if user can edit 
		/// current row and invoke appropriate EditCurrentRow
		/// command. 
		/// </summary>
		public virtual bool IsEditOperationAllowed
		{
			get { return IsRowMetaDataComplete && CurrentRow != null; }
		}

		/// <summary>
		/// Gets a bool value indicating if user can delete 
		/// current row and invoke appropriate DeleteRow(s)
		/// command. 
		/// </summary>
		public virtual bool IsDeleteOperationAllowed
		{
			// Unlike insert and edit, deleting needs no editor type, only a selected row.
			get { return (CurrentRow != null); }
		}

		/// <summary>
		/// These three properties read blankRow, which SetUp assigns, so they are only valid after
		/// SetUp has run.
		/// </summary>
		public virtual bool IsMoveUpOperationAllowed
		{
			get { return blankRow.IsForsedOrdered; }
		}

		public virtual	bool IsMoveUpOperationEnabled
		{
			get { return blankRow.IsForsedOrdered; }
		}

		public virtual bool IsMoveDownOperationAllowed
		{
			get{ return blankRow.IsForsedOrdered; }
		}

		protected override void SetUp()
		{
			base.SetUp ();
			// base.SetUp runs first, and only then is Collection asked for the empty row kept as
			// blankRow.
			blankRow = Collection.CreateEmptyRow();
		}
	
		#region Events invokation
		public void OnIsInsertOperationAllowedChanged()
		{
			if(IsInsertOperationAllowedChanged!=null)
				IsInsertOperationAllowedChanged(this,EventArgs.Empty);
		}
		public void OnIsEditOperationAllowedChanged()
		{
			if(IsEditOperationAllowedChanged!=null)
				IsEditOperationAllowedChanged(this,EventArgs.Empty);
		}
		public void OnIsDeleteOperationAllowedChanged()
		{
			if(IsDeleteOperationAllowedChanged!=null)
				IsDeleteOperationAllowedChanged(this,EventArgs.Empty);
		}
		public void OnIsMoveUpOperationAllowedChanged()
		{
			if(IsMoveUpOperationAllowedChanged!=null)
				IsMoveUpOperationAllowedChanged(this,EventArgs.Empty);
		}
		public void OnIsMoveDownOperationAllowedChanged()
		{
			if(IsMoveDownOperationAllowedChanged!=null)
				IsMoveDownOperationAllowedChanged(this,EventArgs.Empty);
		}


		#endregion
		public void MoveUpCurrentRow()
		{
			MoveCurrentRow(true);
		}


		public void MoveDownCurrentRow()
		{
			MoveCurrentRow(false);
		}

		/// <summary>
		/// Moves current row to next position in collection.
		/// </summary>
		/// <param name="isMoveUp">If true move current row up, else- down.</param>
		protected virtual void MoveCurrentRow(bool isMoveUp)
		{
			// Swaps forced-order values with the neighbouring row. Example moving up: the current
			// row has 5 and the previous row has 4. The current row is set to 4 and the previous
			// row to 5. At the first row no neighbour is found and the value stays the same, but
			// it is still written back. Moving down mirrors this with the next row.
			using(WaitCursor waitCursor = new WaitCursor())
			{
				AbstractDbRowEntity currRowEntity = Collection.CreateEmptyRow();
				DataRow currRow = CurrentRow;
				DataRow changeRow = null;
				AbstractDbRowEntity dbRowObjectToChange= null;
				int oldCurRowForcedOrder = -1;
				int newCurRowForcedOrder = -1;
				using(DBReader dbReader = new DBReader(
					Catalogue.ActiveInstance.Connection,
					currRowEntity.DefaultSelectQuery
					))
				{
					// Loads the selected DataRow into a new entity so the stored forced-order
					// value can be read and later written.
					dbReader.ReadData(currRow, currRowEntity);

					oldCurRowForcedOrder = (int)currRowEntity.GetProperty(currRowEntity.ForsedOrderColumnName);
					newCurRowForcedOrder = oldCurRowForcedOrder;
					// The clone only carries the neighbouring row: SetForcedOrderValue loads
					// changeRow's data into it before writing.
					dbRowObjectToChange = (AbstractDbRowEntity)currRowEntity.Clone();
					if (isMoveUp)
					{
						changeRow = GetDataRowWithPrevForsedOrder(dbRowObjectToChange.ForsedOrderColumnName, oldCurRowForcedOrder);
						if (!IsFirstDataRow(dbRowObjectToChange.ForsedOrderColumnName, oldCurRowForcedOrder))
						{
							oldCurRowForcedOrder--;
						}
					}
					else
					{
						changeRow = GetDataRowWithNextForsedOrder(dbRowObjectToChange.ForsedOrderColumnName, oldCurRowForcedOrder);
						if (!IsLastDataRow(dbRowObjectToChange.ForsedOrderColumnName, oldCurRowForcedOrder))
						{
							oldCurRowForcedOrder++;
						}
					}
				}
				if (currRow != null)
				{
					SetForcedOrderValue(currRow, currRowEntity, oldCurRowForcedOrder);
				}
				if (changeRow != null)
				{
					SetForcedOrderValue(changeRow, dbRowObjectToChange, newCurRowForcedOrder);
				}										

				// Clears CurrentRow and signals a catalogue change. The moved row is then selected
				// again by its entity's position, and CurrentRowChanged is raised once more on top
				// of any the setter raised.
				ForseDataChanged(true);
				CurrentRow = GetDataRowByDbRowObject(currRowEntity);
				OnCurrentRowChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// The steps run in a fixed order: load the DataRow into the entity, mark it for update,
		/// set the new order, write it to the database, then copy it back so the DataRow shows the
		/// stored value.
		/// </summary>
		protected void SetForcedOrderValue(DataRow dataRow, AbstractDbRowEntity row,int forcedOrderValue)
		{
			using(DBReader dbReader = new DBReader(
				Catalogue.ActiveInstance.Connection, 
				row.DefaultSelectQuery))
			{
				dbReader.ReadData(dataRow, row);
				row.Update();
				row.SetProperty (row.ForsedOrderColumnName,forcedOrderValue);
				row.Write(dbReader);
				dbReader.WriteData(dataRow, row);
			}
		}
		protected DataRow GetDataRowByForsedOrder(string forcedOrderColumnName, int forcedOrderColumnValue)
		{
			foreach(DataRow dataRow in Data.Rows)
			{
				// A DBNull order counts as 0 here and in the next and previous searches. The first
				// row with an exact match wins.
				object forcedOrder = (dataRow[forcedOrderColumnName]!= DBNull.Value)?dataRow[forcedOrderColumnName]:0;
				if (forcedOrderColumnValue == Convert.ToInt32(forcedOrder))
				{
					return dataRow;
				}
			}
			return null;
		}

		protected DataRow GetDataRowWithNextForsedOrder(string forcedOrderColumnName, int forcedOrderColumnValue)
		{
			DataRow aResult = null;						
			foreach(DataRow dataRow in Data.Rows)
			{
				object forcedOrder = (dataRow[forcedOrderColumnName]!= DBNull.Value)?dataRow[forcedOrderColumnName]:0;
				// Keeps the smallest order that is greater than the given value. For orders 1, 3
				// and 7 with value 3, the result is the row with 7, and null if none is greater.
				if (forcedOrderColumnValue < Convert.ToInt32(forcedOrder))
				{
					if (aResult == null || 
						   (aResult!= null && int.Parse(aResult[forcedOrderColumnName].ToString()) > Convert.ToInt32(forcedOrder)))
					{
						aResult = dataRow;
					}
				}
			}
			return aResult;
		}

		/// <summary>
		/// A row counts as first when no row has a smaller forced order, and last when no row has a
		/// larger one.
		/// </summary>
		protected bool IsFirstDataRow(string forcedOrderColumnName, int forcedOrderColumnValue)
		{
			return GetDataRowWithPrevForsedOrder(forcedOrderColumnName, forcedOrderColumnValue) == null;
		}

		protected bool IsLastDataRow(string forcedOrderColumnName, int forcedOrderColumnValue)
		{
			return GetDataRowWithNextForsedOrder(forcedOrderColumnName, forcedOrderColumnValue) == null;
		}

		/// <summary>
		/// Keeps the largest order that is below the given value. For orders 1, 3 and 7 with value
		/// 3, the result is the row with 1.
		/// </summary>
		protected DataRow GetDataRowWithPrevForsedOrder(string forcedOrderColumnName, int forcedOrderColumnValue)
		{
			DataRow aResult = null;						
			foreach(DataRow dataRow in Data.Rows)
			{
				object forcedOrder = (dataRow[forcedOrderColumnName]!= DBNull.Value)?dataRow[forcedOrderColumnName]:0;
				if (forcedOrderColumnValue > Convert.ToInt32(forcedOrder))
				{
					if (aResult == null || 
						(aResult!= null && Convert.ToInt32((aResult[forcedOrderColumnName]!= DBNull.Value)?aResult[forcedOrderColumnName]:0) < Convert.ToInt32(forcedOrder)))
					{
						aResult = dataRow;
					}
				}
			}
			return aResult;
		}
		

		/// <summary>
		/// Reloads the entity from the database instead of copying grid values. Each primary key
		/// value from the DataRow, as a string, replaces the "PK__" plus key-name parameter in the
		/// entity's default select query. A null row returns null without any query.
		/// </summary>
		protected AbstractDbRowEntity GetDbRowObjectByDataRow(DataRow row)
		{
			if (row == null)
				return null;

			AbstractDbRowEntity aResult = Collection.CreateEmptyRow();
			System.Collections.Specialized.NameValueCollection nameValues = new System.Collections.Specialized.NameValueCollection();
			foreach (string pkname in aResult.GetPkNames())
			{
				nameValues.Add("PK__" + pkname, row[pkname].ToString());
			}
			string sql = aResult.DefaultSelectQuery;

			sql = DBParamParser.ReplaceParameters(sql, nameValues);

			using(DBReader dbReader = new DBReader(
				this.Catalogue.Connection,
					sql))
			{
				dbReader.ReadData(aResult);
			}

			return aResult;
		}
		/// <summary>
		/// Edits current row.
		/// </summary>
		public virtual void EditCurrentRow()
		{
			// The entity is read fresh from the database before editing. When the editor task is
			// disposed, editRowTask_Disposed selects the edited row again.
			AbstractDbRowEntity dbRowEntity = GetDbRowObjectByDataRow(CurrentRow);
			IEntityEditorTask editRowTask = CreateRowEditorTask();
			editRowTask.RowAction = DbRowEntityAction.Edit;
			editRowTask.Disposed += new EventHandler(editRowTask_Disposed);
			StartRowEditorTask(editRowTask, dbRowEntity);
		}

		/// <summary>
		/// Starts editing task for specified rowEntity.
		/// </summary>
		/// <param name="editRowTask">Task that will start.</param>
		/// <param name="rowEntity">Entity which uses as param in started task.</param>
		/// <returns></returns>
		protected virtual bool StartRowEditorTask(IEntityEditorTask editRowTask, AbstractDbRowEntity rowEntity)
		{
		
			// Callers in this class ignore the returned result; the outcome is handled in the
			// task's Disposed handlers.
			return editRowTask.Start(CreateChildTaskContext(editRowTask, rowEntity));

		}

		/// <summary>
		/// Creates a proper EntityEditorTask instance, which is 
		/// appropriate for editing current row.
		/// </summary>
		/// <returns>Instance of proper EditRow*Task.</returns>
		public IEntityEditorTask CreateRowEditorTask()
		{
			// RowEditorTaskType needs a public parameterless constructor and must implement
			// IEntityEditorTask, or this call throws.
			return (IEntityEditorTask)Activator.CreateInstance(RowEditorTaskType);
		}

		public virtual void InsertRow()
		{
			AbstractDbRowEntity rowEntity = Collection.CreateEmptyRow();
			rowEntity.Insert();
			// Presets each filtered column to its filter value, so a new row starts inside the
			// current filtered view.
			if (IsFilterApplied)
			{

				foreach (string col in FilterColumns)
				{
					rowEntity.SetProperty(col, GetFilterColumnValue(col));
				}
			}
			InsertRow(rowEntity, false);
		}

		protected void InsertRow(AbstractDbRowEntity rowEntity, bool deleteRowIfCanceled)
		{
			IEntityEditorTask editNewRowTask= CreateRowEditorTask();
			editNewRowTask.RowAction = DbRowEntityAction.Insert;
			editNewRowTask.Disposed +=new EventHandler(editNewRowTask_Disposed);
			// When set, AfterRowTaskDisposed deletes and saves the entity if a BaseRowBridge
			// editor ends with Cancel.
			editNewRowTask.DeleteRowIfCancelled= deleteRowIfCanceled;
			StartRowEditorTask(editNewRowTask, rowEntity);
		}

		/// <summary>
		/// Deletes current row in a collection.
		/// </summary>
		public virtual bool DeleteCurrentRow()
		{
			return DeleteRow(CurrentRow, true);
		}

		/// <summary>
		/// With askQuestion, the row is deleted only if the user answers Yes, and the catalogue is
		/// then marked changed. Without it, the row is deleted at once and no refresh or change
		/// signal is raised. Answering No returns false. The entity is loaded first only to build
		/// the prompt text.
		/// </summary>
		protected virtual bool DeleteRow(DataRow dataRow, bool askQuestion)
		{
			AbstractDbRowEntity rowEntity= GetDbRowObjectByDataRow(dataRow);

			string rowEntityPresentation = string.Format("{0} '{1}'", ResourceCollection.RequireString(CatalogueStringKeys.ObjectDisplayName), rowEntity.ToString());
			if (askQuestion && DialogUtils.ShowDeleteDialog(rowEntityPresentation) == DialogResult.Yes)
			{
				QuietDeleteRow(dataRow);
				ForseDataChanged(true);
				return true;
			}
			else if(!askQuestion)
			{
				QuietDeleteRow(dataRow);
				return true;
			}
			return false;
		}


		protected void QuietDeleteRow(DataRow dataRow)
		{
			AbstractDbRowEntity rowEntity = Collection.CreateEmptyRow();
			using (DBReader dbReader = new DBReader(
					   Catalogue.ActiveInstance.Connection,
					   rowEntity.DefaultSelectQuery))
			{
				// The entity is filled from the DataRow so that Delete and Write act on the right
				// database record; the DataRow is then deleted from the table.
				dbReader.ReadData(dataRow, rowEntity);
				rowEntity.Delete();
				rowEntity.Write(dbReader);
				dataRow.Delete();
			}
		}

		/// <summary>
		/// Clears all filters for this collection.
		/// </summary>
		public virtual void ClearFilter()
		{
			// Only empties the filter; nothing reloads until ForseDataChanged or UpdateDataTable
			// runs.
			lastFilter.Clear();
		}

		/// <summary>
		/// Sets filter according to specified parameter.
		/// </summary>
		/// <param name="filterColumnNames">Column names of filter.</param>
		/// <param name="filterColumnValues">Column values of filter</param>
		public virtual void SetFilter(string[] filterColumnNames, object[] filterColumnValues)
		{
			// Names and values are paired by index, so the two arrays must be the same length.
			if (filterColumnNames.Length != filterColumnValues.Length)
			{
				throw new BaseException("Can't set filter with different param names and values");
			}
			ClearFilter();
			for (int j = 0; j < filterColumnNames.Length; j++)
			{
				// Hashtable.Add throws on a repeated column name, and by then the previous filter
				// has already been cleared.
				lastFilter.Add(filterColumnNames[j], filterColumnValues[j]);
			}
			// false means a local reload: the query is rebuilt with the new filter and the view is
			// refiltered.
			ForseDataChanged(false);
		}

		public virtual void SetFilter(string filterColumn, object filterValue)
		{
			// A null value or an empty column name leaves the current filter unchanged and
			// triggers no reload.
			if (filterValue == null || filterColumn == string.Empty)
				return;
			SetFilter(new string[] {filterColumn}, new object[] {filterValue});
		}
		#region IEntityCollectionEditorTask Members
		/// <summary>
		/// Forses invokation to DataChanged event
		/// and resets current row.
		/// </summary>
		/// <param name="catalogueChanged">True implies that catalog was changed.</param>
		public void ForseDataChanged(bool catalogueChanged)
		{
			// Clearing the selection first lets UpdateDataTable select the first row of the new
			// data again.
			CurrentRow = null;
			if (catalogueChanged)
			{
				// Here the table is not reloaded; the catalogue is only told that it has changed.
				this.Catalogue.ForseCatalogueChanged ();
			}
			else
			{
				 UpdateDataTable();
                OnDataChanged(EventArgs.Empty);
				OnIsInsertOperationAllowedChanged();
				OnIsEditOperationAllowedChanged();
				OnIsDeleteOperationAllowedChanged();
			}
		}

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate ();
			
			// Same refresh as ForseDataChanged(false), but CurrentRow is not cleared, so a first
			// row is selected only if none was selected before.
			UpdateDataTable();
			OnDataChanged(EventArgs.Empty);
			OnIsInsertOperationAllowedChanged();
			OnIsEditOperationAllowedChanged();
			OnIsDeleteOperationAllowedChanged();
		}
		/// <summary>
		/// Gets number of rows in the filtered data view.
		/// </summary>
		public int RowCount
		{
			get
			{
				// Before the first load this is 0 rather than triggering a load. Afterwards it
				// counts only the rows in the filtered view.
				return dataTable == null ? 0 : dataTable.DefaultView.Count;
			}
		}

		/// <summary>
		/// When implemented in derived classes,
		/// must return a value indicating, if current
		/// entity or load collection supports data grouping
		/// by column values.
		/// </summary>
		public virtual bool IsGroupingAllowed
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating if there is any
		/// filter applied on this data table.
		/// </summary>
		public bool IsFilterApplied
		{
			get {return lastFilter.Count > 0; }
		}

		#endregion
		#region IBrowserEntityCollectionTask Members

		/// <summary>
		/// Gets filter columns names.
		/// </summary>
		public string[] FilterColumns
		{
			get
			{
				// Fills the array from the end backwards; FilterValues does the same over Values.
				// Because Hashtable enumerates Keys and Values in matching order, index i of both
				// arrays refers to the same filter entry.
				string[] colFilterColumns = new string[lastFilter.Keys.Count];
				int cnt = lastFilter.Keys.Count - 1;;
				foreach (string k in lastFilter.Keys)
				{
					colFilterColumns[cnt] = k;
					cnt--;
				}
				return colFilterColumns;
			}
		}

		/// <summary>
		/// Gets filter column values.
		/// </summary>
		public object[] FilterValues
		{
			get
			{
				object[] colFilterColumns = new object[lastFilter.Keys.Count];
				int cnt = lastFilter.Keys.Count - 1;
				foreach (object v in lastFilter.Values)
				{
					colFilterColumns[cnt] = v;
					cnt--;
				}
				return colFilterColumns;
			}
		}

		public object GetFilterColumnValue(string filterColumnName)
		{
			// A name not in the filter returns null.
			return lastFilter[filterColumnName];
		}

		protected string GetFilterAsString()
		{
			string filter = "";
			foreach (string fltr in FilterColumns)
			{
				object fltrValue = GetFilterColumnValue(fltr);
				// String values are quoted with single quotes doubled, so it's becomes 'it''s';
				// any other value is written as its ToString text.
				string fltrText = (fltrValue is string) ? "'" + ((string)fltrValue).Replace("'", "''") + "'" : fltrValue.ToString();
				filter += string.Format("{0}={1} AND ", fltr, fltrText);
			}
			if (filter.Length > 0)
			{
				// Removes "AND " from the trailing " AND ". For example, "BrandId=3 AND " becomes
				// "BrandId=3 " and keeps a harmless trailing space.
				filter = filter.Substring(0, filter.Length - 4);
			}
			return filter;
		}
		#endregion

		#region IBrowserEntityCollectionTask Members

		/// <summary>
		/// Insert and delete visibility can be overridden; edit visibility is fixed to true.
		/// </summary>
		public virtual bool IsInsertLinkVisible
		{
			get { return true; }
		}


		public bool IsEditLinkVisible
		{
			get { return true; }
		}

		public virtual bool IsDeleteLinkVisible
		{
			get { return true; }
		}

		#endregion
		private void editRowTask_Disposed(object sender, EventArgs e)
		{
			ITask editRowTask = (ITask)sender;
			AfterRowTaskDisposed(editRowTask);
		}

		private void AfterRowTaskDisposed(ITask task)
		{
			// The editor's model is taken as the entity that was edited or inserted.
			DbRowEntity rowEntity = (DbRowEntity) task.Context.ObjectEditor.Model;

			// On OK, the row is found by the entity's position in Collection.Rows, which gives
			// null if the entity is not in the collection.
			if (task.TaskResult == TaskResult.OK)
			{
				CurrentRow = GetDataRowByDbRowObject(rowEntity);
			}
			else if (((task.TaskResult == TaskResult.Cancel) && (task is BaseRowBridge) && (((BaseRowBridge)task).DeleteRowIfCancelled)))
			{
				// The delete is saved right away, so an inserted row that was cancelled does not
				// stay in the database.
				rowEntity.Delete();
				rowEntity.Save();
			}

		}

		private void editNewRowTask_Disposed(object sender, EventArgs e)
		{
			ITask task = (ITask) sender;
			AfterEditNewRowTaskDisposed(task);
		}

		/// <summary>
		/// Hook for subclasses to handle inserted rows separately; by default it does the same as
		/// after an edit.
		/// </summary>
		protected virtual void AfterEditNewRowTaskDisposed(ITask task)
		{
			AfterRowTaskDisposed(task);
		}

		protected virtual void OnRowCountChanged(EventArgs e)
		{
			if (RowCountChanged != null)
				RowCountChanged(this, e);
		}

	}
}
