/*
 * Shows a captioned two-row price list: row 0 holds the original price and row 1 the discounted
 * price, each as a label beside an amount formatted with "n2". The constructor adds both rows, and
 * the price setters write into them by index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	public class PriceInfoPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlL;
		private System.Windows.Forms.Panel pnlLBorder;
		protected System.Windows.Forms.ListView lvL;
		private System.Windows.Forms.Label lblCaptionL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PriceInfoPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Both rows, each with a second subitem, must exist before OriginalPrice or NewPrice
			// is set, since those setters index Items[0], Items[1] and SubItems[1] directly.
			ListViewItem litem = new ListViewItem ("");
			litem.SubItems.Add ("");
			this.lvL.Items.Add (litem);
			litem = new ListViewItem ("");
			litem.SubItems.Add ("");
			this.lvL.Items.Add (litem);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.pnlL = new System.Windows.Forms.Panel();
			this.pnlLBorder = new System.Windows.Forms.Panel();
			this.lvL = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.lblCaptionL = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.pnlL.SuspendLayout();
			this.pnlLBorder.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlL
			// 
			this.pnlL.Controls.Add(this.pnlLBorder);
			this.pnlL.Controls.Add(this.lblCaptionL);
			this.pnlL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlL.Location = new System.Drawing.Point(10, 0);
			this.pnlL.Name = "pnlL";
			this.pnlL.Size = new System.Drawing.Size(260, 376);
			this.pnlL.TabIndex = 13;
			// 
			// pnlLBorder
			// 
			this.pnlLBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlLBorder.Controls.Add(this.lvL);
			this.pnlLBorder.DockPadding.All = 1;
			this.pnlLBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLBorder.Location = new System.Drawing.Point(0, 20);
			this.pnlLBorder.Name = "pnlLBorder";
			this.pnlLBorder.Size = new System.Drawing.Size(260, 356);
			this.pnlLBorder.TabIndex = 10;
			// 
			// lvL
			// 
			this.lvL.AutoArrange = false;
			this.lvL.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				  this.columnHeader1,
																				  this.columnHeader2});
			this.lvL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvL.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lvL.FullRowSelect = true;
			this.lvL.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvL.HideSelection = false;
			this.lvL.Location = new System.Drawing.Point(1, 1);
			this.lvL.Name = "lvL";
			this.lvL.Size = new System.Drawing.Size(258, 354);
			this.lvL.TabIndex = 1;
			this.lvL.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 150;
			// 
			// lblCaptionL
			// 
			this.lblCaptionL.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblCaptionL.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCaptionL.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.lblCaptionL.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblCaptionL.Location = new System.Drawing.Point(0, 0);
			this.lblCaptionL.Name = "lblCaptionL";
			this.lblCaptionL.Size = new System.Drawing.Size(260, 20);
			this.lblCaptionL.TabIndex = 0;
			this.lblCaptionL.Text = "label1";
			this.lblCaptionL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pnlL);
			this.panel1.DockPadding.Left = 10;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Right = 10;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(280, 376);
			this.panel1.TabIndex = 14;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 100;
			// 
			// PriceInfoPanel
			// 
			this.Controls.Add(this.panel1);
			this.Name = "PriceInfoPanel";
			this.Size = new System.Drawing.Size(280, 376);
			this.pnlL.ResumeLayout(false);
			this.pnlLBorder.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public string Caption
		{
			get
			{
				return this.lblCaptionL.Text;
			}
			set
			{
				this.lblCaptionL.Text = value;
			}
		}

		public double OriginalPrice
		{
			get
			{
				return 0;
			}
			set
			{
				// A value of -1 leaves row 0 as it was; any other value, such as 12.5, shows as
				// "12.50" with the current culture's separators.
				if (value != -1)
				{
					this.lvL.Items [0].SubItems[0].Text = "Original Product Price ";
					this.lvL.Items [0].SubItems[1].Text = value.ToString ("n2");
				}
				
			}
		}

		public double NewPrice
		{
			get
			{
				return 0;
			}
			set
			{
				// A zero or negative value shows as 0 formatted with "n2".
				if(value > 0)
				{
					this.lvL.Items [1].SubItems[0].Text = "Discounted Price ";
					this.lvL.Items [1].SubItems[1].Text = value.ToString ("n2");
				}
				else
				{
					this.lvL.Items [1].SubItems[0].Text = "Discounted Price ";
					this.lvL.Items [1].SubItems[1].Text = 0.ToString ("n2");
				}
				
				
			}
		}

	}
}
