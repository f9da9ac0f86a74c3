/*
 * First page of the CSV import wizard, so it has Cancel and Next but no Previous button.
 * BindControls ties each control's property or Click event by name to a member of the task behind
 * the page. The file path, delimiter choice, custom delimiter and header flag are therefore read
 * from and written to that task rather than kept in this control.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// First step of the CSV import: the file, its delimiter and whether its first row holds the
	/// column names.
	/// </summary>
	public class SelectFilePage : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlBack;
		private System.Windows.Forms.Label lblFile;
		private Janus.Windows.GridEX.EditControls.EditBox txtFile;
		private Janus.Windows.EditControls.UIButton btnBrowse;
		private System.Windows.Forms.Label lblDelimiter;
		private Janus.Windows.EditControls.UIComboBox cmbDelimiter;
		private System.Windows.Forms.Label lblCustom;
		private Janus.Windows.GridEX.EditControls.EditBox txtCustom;
		private Janus.Windows.EditControls.UICheckBox chHeaders;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnNext;
		private Container components = null;

		public SelectFilePage()
		{
			InitializeComponent();

			this.Text = "Import Products";
		}

		protected override void BindControls()
		{
			base.BindMember(txtFile, "Text", "ScvFile");
			base.BindMember(btnBrowse, "Click", "ShowOpenFileDialog");
			// The combo items carry CsvDataDelimiter values, so the bound member receives the enum
			// value rather than the item text; picking "Custom delimiter", for example, yields
			// CsvDataDelimiter.Custom.
			base.BindMember(cmbDelimiter, "SelectedValue", "ScvDataDelimiter");
			// txtCustom has a MaxLength of 1, so this member receives at most a single character.
			base.BindMember(txtCustom, "Text", "CuctomDelimiter");
			base.BindMember(chHeaders, "Checked", "ColumnNameHeaders");
			base.BindMember(btnNext, "Click", "NextStep");
			base.BindMember(btnCancel, "Click", "Exit");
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
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
			this.pnlBack = new System.Windows.Forms.Panel();
			this.lblFile = new System.Windows.Forms.Label();
			this.txtFile = new Janus.Windows.GridEX.EditControls.EditBox();
			this.btnBrowse = new Janus.Windows.EditControls.UIButton();
			this.lblDelimiter = new System.Windows.Forms.Label();
			this.cmbDelimiter = new Janus.Windows.EditControls.UIComboBox();
			this.lblCustom = new System.Windows.Forms.Label();
			this.txtCustom = new Janus.Windows.GridEX.EditControls.EditBox();
			this.chHeaders = new Janus.Windows.EditControls.UICheckBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlBack.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.Controls.Add(this.lblFile);
			this.pnlBack.Controls.Add(this.txtFile);
			this.pnlBack.Controls.Add(this.btnBrowse);
			this.pnlBack.Controls.Add(this.lblDelimiter);
			this.pnlBack.Controls.Add(this.cmbDelimiter);
			this.pnlBack.Controls.Add(this.lblCustom);
			this.pnlBack.Controls.Add(this.txtCustom);
			this.pnlBack.Controls.Add(this.chHeaders);
			this.pnlBack.Controls.Add(this.pnlButtons);
			this.pnlBack.Controls.Add(this.lblTitle);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.Location = new System.Drawing.Point(0, 0);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(650, 530);
			this.pnlBack.TabIndex = 0;
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(16, 56);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(120, 20);
			this.lblFile.TabIndex = 1;
			this.lblFile.Text = "CSV file:";
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(144, 56);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(400, 20);
			this.txtFile.TabIndex = 2;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(552, 56);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(80, 20);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "Browse...";
			// 
			// lblDelimiter
			// 
			this.lblDelimiter.Location = new System.Drawing.Point(16, 88);
			this.lblDelimiter.Name = "lblDelimiter";
			this.lblDelimiter.Size = new System.Drawing.Size(120, 20);
			this.lblDelimiter.TabIndex = 4;
			this.lblDelimiter.Text = "Delimiter:";
			// 
			// cmbDelimiter
			// 
			uiComboBoxItem1.Text = "CSV delimiter";
			uiComboBoxItem1.Value = CsvDataDelimiter.CSVDelimited;
			uiComboBoxItem2.Text = "Tab delimiter";
			uiComboBoxItem2.Value = CsvDataDelimiter.TabDelimited;
			uiComboBoxItem3.Text = "Custom delimiter";
			uiComboBoxItem3.Value = CsvDataDelimiter.Custom;
			this.cmbDelimiter.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
																								 uiComboBoxItem1,
																								 uiComboBoxItem2,
																								 uiComboBoxItem3});
			this.cmbDelimiter.Location = new System.Drawing.Point(144, 88);
			this.cmbDelimiter.Name = "cmbDelimiter";
			this.cmbDelimiter.Size = new System.Drawing.Size(200, 20);
			this.cmbDelimiter.TabIndex = 5;
			// 
			// lblCustom
			// 
			this.lblCustom.Location = new System.Drawing.Point(16, 120);
			this.lblCustom.Name = "lblCustom";
			this.lblCustom.Size = new System.Drawing.Size(120, 20);
			this.lblCustom.TabIndex = 6;
			this.lblCustom.Text = "Custom delimiter:";
			// 
			// txtCustom
			// 
			this.txtCustom.Location = new System.Drawing.Point(144, 120);
			this.txtCustom.MaxLength = 1;
			this.txtCustom.Name = "txtCustom";
			this.txtCustom.Size = new System.Drawing.Size(40, 20);
			this.txtCustom.TabIndex = 7;
			// 
			// chHeaders
			// 
			this.chHeaders.Location = new System.Drawing.Point(16, 152);
			this.chHeaders.Name = "chHeaders";
			this.chHeaders.Size = new System.Drawing.Size(400, 23);
			this.chHeaders.TabIndex = 8;
			this.chHeaders.Text = "The first row holds the column names";
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 490);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(650, 40);
			this.pnlButtons.TabIndex = 9;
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
			this.lblTitle.Text = "Select File";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SelectFilePage
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "SelectFilePage";
			this.Size = new System.Drawing.Size(650, 570);
			this.pnlBack.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
