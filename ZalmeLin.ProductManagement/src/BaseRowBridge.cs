using System;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Edits one catalogue row, started by a collection editor for a new or an existing row. On
	/// finish the edited values are committed to the row, which is then saved to the catalogue.
	/// </summary>
	public class BaseRowBridge : CatalogueTask, IEntityEditorTask
	{
		#region Fields

		private DbRowEntityAction rowAction = DbRowEntityAction.None;
		private bool deleteRowIfCancelled = false;
		private int selectedTabIndex = 0;

		public event EventHandler SelectedTabIndexChanged;

		#endregion

		#region Constructor

		public BaseRowBridge()
		{
		}

		#endregion

		#region IEntityEditorTask Members

		public DbRowEntityAction RowAction
		{
			get { return rowAction; }
			set { rowAction = value; }
		}

		public bool DeleteRowIfCancelled
		{
			get { return deleteRowIfCancelled; }
			set { deleteRowIfCancelled = value; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// The tab shown by the row editor part.
		/// </summary>
		public int SelectedTabIndex
		{
			get { return selectedTabIndex; }
			set
			{
				if (selectedTabIndex == value)
				{
					return;
				}
				selectedTabIndex = value;
				if (SelectedTabIndexChanged != null)
				{
					SelectedTabIndexChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The row saved on finish; the edited model unless a derived task saves another row.
		/// </summary>
		protected virtual DbRowEntity DbRowObject
		{
			get { return (DbRowEntity)ObjectEditor.Model; }
		}

		#endregion

		#region Store

		protected override void Store()
		{
			base.Store();
			SaveChangesToDb();
			// The collection editor that started this row editor shows the saved row.
			IEntityCollectionEditorTask collectionEditor = Context.ParentTask as IEntityCollectionEditorTask;
			if (collectionEditor != null)
			{
				collectionEditor.ForseDataChanged(true);
			}
		}

		/// <summary>
		/// Writes the edited row to the catalogue.
		/// </summary>
		protected virtual void SaveChangesToDb()
		{
			DbRowObject.Save();
		}

		#endregion
	}
}
