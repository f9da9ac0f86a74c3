/*
 * Read-only step of the CSV import wizard that shows the products: the grid displays the task's
 * ReviewTable, and the Previous, Cancel and Next buttons are tied by name to the task's PrevStep,
 * Exit and NextStep members.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Step of the CSV import that shows the products read from the file, as they will be saved.
	/// </summary>
	public class ProductReviewPage : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlBack;
		private Janus.Windows.GridEX.GridEX grdData;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnPrev;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnNext;
		private Container components = null;

		public ProductReviewPage()
		{
			InitializeComponent();

			this.Text = "Import Products";
		}

		protected override void BindControls()
		{
			base.BindMember(btnNext, "Click", "NextStep");
			base.BindMember(btnPrev, "Click", "PrevStep");
			base.BindMember(btnCancel, "Click", "Exit");
			base.BindMember(grdData, "DataSource", "ReviewTable");

			// Columns are built from the data source bound just above, so this must follow the
			// DataSource binding; AutoSizeColumns then fits the columns to that content.
			grdData.RetrieveStructure();
			grdData.AutoSizeColumns();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pnlBack = new System.Windows.Forms.Panel();
			this.grdData = new Janus.Windows.GridEX.GridEX();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnPrev = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlBack.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.Controls.Add(this.grdData);
			this.pnlBack.Controls.Add(this.pnlButtons);
			this.pnlBack.Controls.Add(this.lblTitle);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.Location = new System.Drawing.Point(0, 0);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(650, 530);
			this.pnlBack.TabIndex = 0;
			// 
			// grdData
			// 
			this.grdData.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdData.GroupByBoxVisible = false;
			this.grdData.Location = new System.Drawing.Point(0, 38);
			this.grdData.Name = "grdData";
			this.grdData.Size = new System.Drawing.Size(650, 452);
			this.grdData.TabIndex = 1;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
			this.pnlButtons.Controls.Add(this.btnPrev);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 490);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(650, 40);
			this.pnlButtons.TabIndex = 2;
			// 
			// btnPrev
			// 
			this.btnPrev.Location = new System.Drawing.Point(376, 10);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(80, 20);
			this.btnPrev.TabIndex = 2;
			this.btnPrev.Text = "< Previous";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(464, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 20);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(552, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 20);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "Next >";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(231)), ((byte)(237)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(650, 38);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Product Review";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ProductReviewPage
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "ProductReviewPage";
			this.Size = new System.Drawing.Size(650, 530);
			this.pnlBack.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
