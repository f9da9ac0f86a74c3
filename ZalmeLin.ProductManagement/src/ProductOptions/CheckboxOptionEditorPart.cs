/*
 * Editor panel for a checkbox option, with a title box and a price box placed on the inherited
 * pnlControls. InitializeComponent lays out the controls, and BindControls ties them to the
 * option's Name and Price members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class CheckboxOptionEditorPart : OptionEditorPart
	{
		protected Janus.Windows.GridEX.EditControls.EditBox txtTitle;
		private Janus.Windows.GridEX.EditControls.NumericEditBox intPriceValue;
		private Label lblTitle;
		protected Label lblPrice;
		private Label lblCheckBoxOptionHelp;
		private Label label1;
		private System.ComponentModel.Container components = null;
		#region Constructors

		public CheckboxOptionEditorPart() 
		{
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CheckboxOptionEditorPart));
			this.txtTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.intPriceValue = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblCheckBoxOptionHelp = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.label1);
			this.pnlControls.Controls.Add(this.lblTitle);
			this.pnlControls.Controls.Add(this.lblPrice);
			this.pnlControls.Controls.Add(this.lblCheckBoxOptionHelp);
			this.pnlControls.Controls.Add(this.intPriceValue);
			this.pnlControls.Controls.Add(this.txtTitle);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(576, 378);
			this.pnlControls.Controls.SetChildIndex(this.txtTitle, 0);
			this.pnlControls.Controls.SetChildIndex(this.intPriceValue, 0);
			this.pnlControls.Controls.SetChildIndex(this.lblCheckBoxOptionHelp, 0);
			this.pnlControls.Controls.SetChildIndex(this.lblPrice, 0);
			this.pnlControls.Controls.SetChildIndex(this.lblTitle, 0);
			this.pnlControls.Controls.SetChildIndex(this.label1, 0);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// txtTitle
			// 
			this.txtTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ButtonFace;
			this.txtTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtTitle.Location = new System.Drawing.Point(16, 120);
			this.txtTitle.MaxLength = 64;
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(312, 21);
			this.txtTitle.TabIndex = 4;
			this.txtTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// intPriceValue
			// 
			this.intPriceValue.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.intPriceValue.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.intPriceValue.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.intPriceValue.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.intPriceValue.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.intPriceValue.Location = new System.Drawing.Point(344, 120);
			this.intPriceValue.MaxLength = 13;
			this.intPriceValue.Name = "intPriceValue";
			this.intPriceValue.Size = new System.Drawing.Size(160, 21);
			this.intPriceValue.TabIndex = 5;
			this.intPriceValue.Text = "0.00";
			this.intPriceValue.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.intPriceValue.Value = ((object)(0m));
			// 
			// lblCheckBoxOptionHelp
			// 
			this.lblCheckBoxOptionHelp.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblCheckBoxOptionHelp.Location = new System.Drawing.Point(16, 48);
			this.lblCheckBoxOptionHelp.Name = "lblCheckBoxOptionHelp";
			this.lblCheckBoxOptionHelp.Size = new System.Drawing.Size(496, 32);
			this.lblCheckBoxOptionHelp.TabIndex = 1;
			this.lblCheckBoxOptionHelp.Text = "Please enter option title and specify the price which will be added to the product" +
				" price if the customer selects this option.";
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.Location = new System.Drawing.Point(16, 96);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(71, 17);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Option Title";
			// 
			// lblPrice
			// 
			this.lblPrice.AutoSize = true;
			this.lblPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblPrice.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPrice.Location = new System.Drawing.Point(344, 96);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(33, 17);
			this.lblPrice.TabIndex = 3;
			this.lblPrice.Text = "Price";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(576, 30);
			this.label1.TabIndex = 8;
			this.label1.Text = "   Check Box Option";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CheckboxOptionEditorPart
			// 
			this.Name = "CheckboxOptionEditorPart";
			this.PnlButtonsVisible = true;
			this.Size = new System.Drawing.Size(576, 456);
			this.StandardButtonsVisible = true;
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Internal binding
		/// <summary>
		/// Runs the base bindings first, then binds the title box's Text to Name and the numeric
		/// box's Value to Price.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			//Text boxes
			this.BindMember(this.txtTitle, "Text", "Name");
			this.BindMember(this.intPriceValue, "Value", "Price");

		}
		#endregion
	}
}
