/*
 * Loads the active catalogue's brands into a hidden grid and, when the button is clicked, shows a
 * report document in a landscape print preview. The constructor builds a two-column table with one
 * row per brand and binds it to grdData. ShowPreview fills a table through GetData, binds it to
 * the report's grid, then hands the report's print document to the preview dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Drawing.Printing;
using ZalmeLin.Framework;

namespace ZalmeLin.ReportManagement
{
	public class Test : System.Windows.Forms.UserControl
	{
		private PrintPreviewDialog dlg;

		private System.Data.DataSet dataSet1;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		public Janus.Windows.GridEX.GridEX grdData;
		


		private System.Data.DataTable table;
		private LslProductReportDocument tm;
		private System.Windows.Forms.Button b;
		
		public Test()
		{
			table = new System.Data.DataTable();
			tm = new LslProductReportDocument();
			b = new System.Windows.Forms.Button();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			b.Text = "Show";
			b.Dock = System.Windows.Forms.DockStyle.Bottom;

			b.Click +=new System.EventHandler(b_Click);
			this.Controls.Add(b);
			dlg = new PrintPreviewDialog();

			table.Columns.Add("id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			ZalmeLin.ProductManagement.Brand[] brands = ZalmeLin.ProductManagement.Catalogue.ActiveInstance.AllBrands;
			foreach(ZalmeLin.ProductManagement.Brand brand in brands)
			{
				System.Data.DataRow row = table.NewRow();
				row[0] = brand.Id;
				row[1] = brand.Name;
				table.Rows.Add(row);
			}
			
			// grdData is created in InitializeComponent, so these lines must run after that call.
			grdData.RootTable.Columns.Add("ID", ColumnType.Text);
			grdData.RootTable.Columns.Add("Name", ColumnType.Text);
			grdData.DataSource = table;

			tm = new LslProductReportDocument();
		}

		public void ShowPreview()
		{
			System.Data.DataTable dt = this.GetData(new LslProductReportCollection());

			// GridEXPrintDocument is read twice: the rows are bound through the first read's grid,
			// and the dialog shows the second read's document. The rows appear only if both reads
			// use the same grid.
			tm.GridEXPrintDocument.GridEX.DataSource = dt;
			dlg.Document = tm.GridEXPrintDocument;
			dlg.Document.DefaultPageSettings.Landscape = true;
			dlg.ShowDialog();		
		}

		private void b_Click(object sender, System.EventArgs e)
		{
			this.ShowPreview();
		}
	
#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grdData_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.dataSet1 = new System.Data.DataSet();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.grdData = new Janus.Windows.GridEX.GridEX();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.SuspendLayout();
			// 
			// dataSet1
			// 
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Locale = new System.Globalization.CultureInfo("en-US");
			this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
																		  this.dataTable1});
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
																			  this.dataColumn1,
																			  this.dataColumn2});
			this.dataTable1.TableName = "Table1";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "Column1";
			this.dataColumn1.DataType = typeof(int);
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "Column2";
			// 
			// grdData
			// 
			this.grdData.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grdData.ColumnAutoResize = true;
			this.grdData.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			grdData_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><GroupCondition ID=\"\" /></RootTable></GridEXLayoutDat" +
				"a>";
			this.grdData.DesignTimeLayout = grdData_DesignTimeLayout;
			this.grdData.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.FlatBorderless;
			this.grdData.FocusCellFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(157)), ((System.Byte)(185)), ((System.Byte)(214)));
			this.grdData.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grdData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grdData.GridLineColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(228)), ((System.Byte)(231)));
			this.grdData.GridLines = Janus.Windows.GridEX.GridLines.Both;
			this.grdData.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
			this.grdData.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grdData.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grdData.GroupByBoxInfoFormatStyle.FontName = "Tahoma";
			this.grdData.GroupByBoxInfoFormatStyle.FontSize = 8F;
			this.grdData.GroupByBoxInfoFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.GroupByBoxVisible = false;
			this.grdData.GroupIndent = 32;
			this.grdData.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
			this.grdData.GroupRowFormatStyle.BackColor = System.Drawing.Color.Silver;
			this.grdData.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseGroupRowFormatStyle;
			this.grdData.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
			this.grdData.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(100)), ((System.Byte)(139)));
			this.grdData.HeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grdData.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.grdData.Location = new System.Drawing.Point(88, 56);
			this.grdData.Name = "grdData";
			this.grdData.RowFormatStyle.BackColor = System.Drawing.Color.White;
			this.grdData.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.grdData.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.grdData.Size = new System.Drawing.Size(488, 344);
			this.grdData.TabIndex = 2;
			this.grdData.TableHeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grdData.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.grdData.Visible = false;
			// 
			// AAA
			// 
			this.Controls.Add(this.grdData);
			this.Name = "AAA";
			this.Size = new System.Drawing.Size(680, 566);
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.ResumeLayout(false);

		}
#endregion
		
		/// <summary>
		/// Runs the collection's DefaultSelectQuery on the catalogue connection and reads the
		/// results into the collection. It then builds the table's columns from an empty row and
		/// copies each row entity into a new DataRow. dataTable starts null, so the branch always
		/// runs. The reader and the wait cursor are disposed when the using blocks end.
		/// </summary>
		protected virtual System.Data.DataTable GetData(AbstractDbObjectEntity collection)
		{
			System.Data.DataTable dataTable = null;
			if(dataTable == null)
			{
				using(ZalmeLin.Framework.Gui.WaitCursor waitCursor = new ZalmeLin.Framework.Gui.WaitCursor())
				{
					using(DBReader reader = new DBReader(ZalmeLin.ProductManagement.Catalogue.ActiveInstance.Connection, ((AbstractDbEntity)collection).DefaultSelectQuery))
					{
						reader.ReadData(collection);
						reader.GetEmptyDataTable(ref dataTable, collection.CreateEmptyRow());
						foreach(AbstractDbRowEntity row in collection.Rows)
						{
							System.Data.DataRow dataRow = dataTable.NewRow();
							reader.WriteData(dataRow, row);
							dataTable.Rows.Add(dataRow);
						}
					}
				}
			}
			return dataTable;
		}

	}
}
