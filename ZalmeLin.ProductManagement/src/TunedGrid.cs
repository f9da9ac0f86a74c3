/*
 * Wraps a read-only Janus GridEX and translates its current row to and from the DataRow behind it.
 * SelectedRow reads and writes the grid's Row index through GetDataRow. Both the setter and the
 * grid's own SelectionChanged raise SelectedRowChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Janus.Windows.GridEX;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// A grid of DataTable rows with the look used by the catalogue editors; the owner fills
	/// grdData and follows the selected row through SelectedRow.
	/// </summary>
	public class TunedGrid : System.Windows.Forms.UserControl
	{
		public Janus.Windows.GridEX.GridEX grdData;
		private System.ComponentModel.Container components = null;

		public event EventHandler SelectedRowChanged;

		#region Constructor

		public TunedGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.grdData = new Janus.Windows.GridEX.GridEX();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.SuspendLayout();
			// 
			// grdData
			// 
			this.grdData.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grdData.ColumnAutoResize = true;
			this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdData.GroupByBoxVisible = false;
			this.grdData.Location = new System.Drawing.Point(0, 0);
			this.grdData.Name = "grdData";
			this.grdData.Size = new System.Drawing.Size(300, 200);
			this.grdData.TabIndex = 0;
			this.grdData.SelectionChanged += new System.EventHandler(this.grdData_SelectionChanged);
			// 
			// TunedGrid
			// 
			this.Controls.Add(this.grdData);
			this.Name = "TunedGrid";
			this.Size = new System.Drawing.Size(300, 200);
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Selected row

		/// <summary>
		/// The data row under the grid's current row, or null when there is none.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataRow SelectedRow
		{
			get
			{
				if (grdData.RowCount == 0 || grdData.Row < 0)
				{
					return null;
				}
				return GetDataRow(grdData.Row);
			}
			set
			{
				// Setting the row that is already selected does nothing and raises no event; this
				// includes setting null when nothing is selected.
				if (value == SelectedRow)
				{
					return;
				}
				int index = -1;
				if (value != null)
				{
					// Linear search by reference over the grid rows; a null value, or a row the
					// grid does not show, leaves index at -1, which clears the grid's current row.
					for (int i = 0; i < grdData.RowCount; i++)
					{
						if (GetDataRow(i) == value)
						{
							index = i;
							break;
						}
					}
				}
				grdData.Row = index;
				OnSelectedRowChanged(EventArgs.Empty);
			}
		}

		private DataRow GetDataRow(int index)
		{
			GridEXRow row = grdData.GetRow(index);
			// Only rows bound to a DataRowView yield a DataRow; any other grid row, or no row at
			// that index, gives null.
			if (row == null || !(row.DataRow is DataRowView))
			{
				return null;
			}
			return ((DataRowView)row.DataRow).Row;
		}

		protected virtual void OnSelectedRowChanged(EventArgs e)
		{
			if (SelectedRowChanged != null)
			{
				SelectedRowChanged(this, e);
			}
		}

		private void grdData_SelectionChanged(object sender, EventArgs e)
		{
			OnSelectedRowChanged(EventArgs.Empty);
		}

		#endregion
	}
}
