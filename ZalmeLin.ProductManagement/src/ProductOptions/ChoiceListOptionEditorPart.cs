/*
 * Edits a choice list option with a title box, an items grid and Add, Edit and Remove buttons.
 * BindControls binds these controls to members by name. Items swaps the grid's data source and
 * rebuilds its columns. NameOfSelectedItem reads the "Name" column of the selected row, and each
 * grid selection change raises NameOfSelectedItemChanged so listeners can read the new name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Part of the choice list option editor: the option title and its items with their prices.
	/// </summary>
	public class ChoiceListOptionEditorPart : OptionEditorPart
	{
		/// <summary>
		/// Raised from tgItems_SelectedRowChanged whenever the grid selection moves.
		/// </summary>
		public event EventHandler NameOfSelectedItemChanged;

		protected Janus.Windows.GridEX.EditControls.EditBox txtTitle;
		private Label lblTitle;
		private Label lblHeader;
		private TunedGrid tgItems;
		private Janus.Windows.EditControls.UIButton btnAdd;
		private Janus.Windows.EditControls.UIButton btnEdit;
		private Janus.Windows.EditControls.UIButton btnRemove;
		private System.ComponentModel.Container components = null;

		public ChoiceListOptionEditorPart()
		{
			InitializeComponent();
			// Subscribed after InitializeComponent, because tgItems is created there.
			this.tgItems.SelectedRowChanged += new EventHandler(this.tgItems_SelectedRowChanged);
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.txtTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.tgItems = new TunedGrid();
			this.btnAdd = new Janus.Windows.EditControls.UIButton();
			this.btnEdit = new Janus.Windows.EditControls.UIButton();
			this.btnRemove = new Janus.Windows.EditControls.UIButton();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.lblHeader);
			this.pnlControls.Controls.Add(this.lblTitle);
			this.pnlControls.Controls.Add(this.txtTitle);
			this.pnlControls.Controls.Add(this.tgItems);
			this.pnlControls.Controls.Add(this.btnAdd);
			this.pnlControls.Controls.Add(this.btnEdit);
			this.pnlControls.Controls.Add(this.btnRemove);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(576, 378);
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(576, 30);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "   Choice List Option";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.Location = new System.Drawing.Point(16, 48);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Option Title";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(16, 68);
			this.txtTitle.MaxLength = 128;
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(300, 21);
			this.txtTitle.TabIndex = 2;
			// 
			// tgItems
			// 
			this.tgItems.Location = new System.Drawing.Point(16, 104);
			this.tgItems.Name = "tgItems";
			this.tgItems.Size = new System.Drawing.Size(440, 240);
			this.tgItems.TabIndex = 3;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(472, 104);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(88, 23);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "Add...";
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(472, 136);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(88, 23);
			this.btnEdit.TabIndex = 5;
			this.btnEdit.Text = "Edit...";
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(472, 168);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(88, 23);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			// 
			// ChoiceListOptionEditorPart
			// 
			this.Name = "ChoiceListOptionEditorPart";
			this.Size = new System.Drawing.Size(576, 456);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			this.BindMember(this.txtTitle, "Text", "Name");
			// Binds this part's Items and NameOfSelectedItem properties. The buttons' Click events
			// go to the named commands, and Edit and Remove are enabled according to
			// OptionOperationsAllowed.
			this.BindMember(this, "Items");
			this.BindMember(this, "NameOfSelectedItem");
			this.BindMember(this.btnAdd, "Click", "AddItem");
			this.BindMember(this.btnEdit, "Click", "EditSelectedItem");
			this.BindMember(this.btnRemove, "Click", "RemoveSelectedItem");
			this.BindMember(this.btnEdit, "Enabled", "OptionOperationsAllowed");
			this.BindMember(this.btnRemove, "Enabled", "OptionOperationsAllowed");
		}

		/// <summary>
		/// The option's items (name and price), shown in the grid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTable Items
		{
			// The cast throws InvalidCastException if the grid's data source is set to something
			// other than a DataTable.
			get { return (DataTable)tgItems.grdData.DataSource; }
			set
			{
				tgItems.grdData.DataSource = value;
				// Rebuilds the grid columns from the new table, so they match its schema.
				tgItems.grdData.RetrieveStructure();
			}
		}

		/// <summary>
		/// Name of the item selected in the grid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string NameOfSelectedItem
		{
			get
			{
				DataRow row = tgItems.SelectedRow;
				// Null when no row is selected; a DBNull name becomes "" through Convert.ToString.
				return row == null ? null : Convert.ToString(row["Name"]);
			}
			// Assignments are ignored, and the value always comes from the grid selection.
			set
			{
			}
		}

		private void tgItems_SelectedRowChanged(object sender, EventArgs e)
		{
			// Raised only when there are subscribers.
			if (NameOfSelectedItemChanged != null)
			{
				NameOfSelectedItemChanged(this, EventArgs.Empty);
			}
		}
	}
}
