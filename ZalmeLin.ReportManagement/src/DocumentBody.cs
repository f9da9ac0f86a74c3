/*
 * Hosts a read-only Janus GridEX in a user control. CreateColumns adds text columns by name, and
 * GetData loads an entity collection through DBReader into a DataTable while a wait cursor is
 * shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.ReportManagement {
	/// <summary>
	/// Summary description for DocumentBody.
	/// </summary>
	public class DocumentBody : UserControl {
		private Janus.Windows.GridEX.GridEX grid;

		public DocumentBody() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.grid = new Janus.Windows.GridEX.GridEX();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			this.grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grid.ColumnAutoResize = true;
			this.grid.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			grid_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><GroupCondition ID=\"\" /></RootTable></GridEXLayoutD" +
				"ata>";
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Default;
			this.grid.FocusCellFormatStyle.BackColor = Color.FromArgb(157, 185, 214);
			this.grid.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.GridLineColor = Color.FromArgb(225, 228, 231);
			this.grid.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.grid.GroupByBoxFormatStyle.BackColor = Color.FromArgb(158, 172, 186);
			this.grid.GroupByBoxInfoFormatStyle.BackColor = Color.FromArgb(158, 172, 186);
			this.grid.GroupByBoxInfoFormatStyle.FontName = "Tahoma";
			this.grid.GroupByBoxInfoFormatStyle.FontSize = 8F;
			this.grid.GroupByBoxInfoFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid.GroupByBoxVisible = false;
			this.grid.GroupIndent = 32;
			this.grid.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.grid.GroupRowFormatStyle.BackColor = System.Drawing.Color.Silver;
			this.grid.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook;
			this.grid.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.NonTransparent;
			this.grid.HeaderFormatStyle.BackColor = Color.FromArgb(61, 100, 139);
			this.grid.HeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grid.Location = new System.Drawing.Point(24, 16);
			this.grid.Name = "grid";
			this.grid.RowFormatStyle.BackColor = System.Drawing.Color.White;
			this.grid.SelectedFormatStyle.BackColor = Color.FromArgb(177, 205, 234);
			this.grid.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grid.Size = new System.Drawing.Size(336, 224);
			this.grid.TabIndex = 2;
			this.grid.TableHeaderFormatStyle.BackColor = Color.FromArgb(128, 128, 255);
			this.grid.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grid.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.Controls.Add(this.grid);
			this.Name = "DocumentBody";
			this.Size = new System.Drawing.Size(568, 400);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}

		public Janus.Windows.GridEX.GridEX Grid {
			get {
				return this.grid;
			}
			// This only replaces the field and does not touch Controls, so the control first added
			// in InitializeComponent stays on screen.
			set {
				this.grid = value;
			}
		}

		/// <summary>
		/// Each name becomes a text column on the root table. A null array throws when the loop
		/// starts.
		/// </summary>
		public void CreateColumns(string[] columnsNames) {
			foreach (string name in columnsNames) {
				grid.RootTable.Columns.Add(name, ColumnType.Text);
			}
		}

		protected virtual System.Data.DataTable GetData(AbstractDbObjectEntity collection) {
			System.Data.DataTable dt = null;
			if (dt == null) {
				using (WaitCursor wc = new WaitCursor()) {
					using (DBReader reader = new DBReader(ZalmeLin.ProductManagement.Catalogue.ActiveInstance.Connection, collection.DefaultSelectQuery)) {
						// The collection is filled from the database first, so its Rows are ready
						// for the copy loop below.
						reader.ReadData(collection);

						// dt is passed by ref and is built from the collection's empty row, which
						// gives the table the columns the loop writes into.
						reader.GetEmptyDataTable(ref dt, collection.CreateEmptyRow());

						// Each row entity is copied by WriteData into a fresh DataRow, which is
						// then added; an empty collection leaves the table with no rows.
						foreach (AbstractDbRowEntity row in collection.Rows) {

							System.Data.DataRow activeRow = dt.NewRow();
							reader.WriteData(activeRow, row);
							dt.Rows.Add(activeRow);
						}
					}
				}
			}
			return dt;
		}

		protected void ReadInitialGridSettings(GridEX grid, Object model, bool sortAllowed, bool groupAllowed) {
		}

	}
}
