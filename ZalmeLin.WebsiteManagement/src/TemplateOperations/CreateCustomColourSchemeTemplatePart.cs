/*
 * Shows one preview image in a bordered white panel that fills the part. The designer method
 * builds the controls, and BindControls ties the picture box's Image to the bound model's
 * AdjustImage member so the preview tracks that value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	public class CreateCustomColourSchemeTemplatePart : UiPart
	{
        private PanelEx panelWithBackground1;
        private Label label7;
        private ImageList imageList1;
        private PanelWithBorder panelWithBorder1;
        private PictureBoxEx pbPreview;
		private RadioButtonGroup cmpRadioButtonGroup;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		public CreateCustomColourSchemeTemplatePart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit dispose, not when called
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelWithBackground1 = new ZalmeLin.Framework.Components.PanelEx();
            this.panelWithBorder1 = new ZalmeLin.Framework.Components.PanelWithBorder();
            this.pbPreview = new ZalmeLin.Framework.Components.PictureBoxEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.cmpRadioButtonGroup = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
            this.panelWithBackground1.SuspendLayout();
            this.panelWithBorder1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWithBackground1
            // 
            this.panelWithBackground1.BackColor = System.Drawing.Color.White;
            this.panelWithBackground1.Controls.Add(this.panelWithBorder1);
            this.panelWithBackground1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWithBackground1.DockPadding.All = 1;
            this.panelWithBackground1.ImageLocation = new System.Drawing.Point(0, 0);
            this.panelWithBackground1.ImageTruncationSize = new System.Drawing.Size(0, 0);
            this.panelWithBackground1.Location = new System.Drawing.Point(0, 0);
            this.panelWithBackground1.Name = "panelWithBackground1";
            this.panelWithBackground1.Size = new System.Drawing.Size(944, 728);
            this.panelWithBackground1.TabIndex = 0;
            // 
            // panelWithBorder1
            // 
            this.panelWithBorder1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithBorder1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.panelWithBorder1.Controls.Add(this.pbPreview);
            this.panelWithBorder1.DockPadding.All = 1;
            this.panelWithBorder1.Location = new System.Drawing.Point(16, 16);
            this.panelWithBorder1.Name = "panelWithBorder1";
            this.panelWithBorder1.Size = new System.Drawing.Size(912, 696);
            this.panelWithBorder1.TabIndex = 3;
            // 
            // pbPreview
            // 
            this.pbPreview.BackColor = System.Drawing.Color.White;
            this.pbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPreview.Location = new System.Drawing.Point(1, 1);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(910, 694);
            this.pbPreview.TabIndex = 0;
            this.pbPreview.TabStop = false;
            //
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(110, 80);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            // 
            // CreateCustomColourSchemeTemplatePart
            // 
            this.Controls.Add(this.panelWithBackground1);
            this.Name = "CreateCustomColourSchemeTemplatePart";
            this.Size = new System.Drawing.Size(944, 728);
            this.panelWithBackground1.ResumeLayout(false);
            this.panelWithBorder1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void BindControls()
        {
            base.BindControls();
            BindMember(pbPreview, "Image", "AdjustImage");
		}
	}
}
