/*
 * A preview panel whose header shows the task title, a page-generation indicator and a navigator
 * slot. Below the header it shows either an HTML preview or an error panel. All content comes from
 * the task through the bindings made in BindControls, and the task's HaveErrors value decides
 * which of the two lower areas is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding;

namespace ZalmeLin.WebsiteManagement.ProductCataloguePreviews
{
	public class CataloguePreviewPart : UiPart
	{
		System.Windows.Forms.Panel pnlHeader;
		PageGenerationControl ctrlPageGeneration;
		System.Windows.Forms.Label lblPreviewCaption;
		System.Windows.Forms.Panel pnlNavigatorPlace;
		System.Windows.Forms.PictureBox pbIcon;
		System.Windows.Forms.Label lblError;
		System.Windows.Forms.Panel pnlError;
		private System.ComponentModel.Container components = null;
        ZalmeLin.Framework.Components.HtmlPreview htmlPreview;

		public CataloguePreviewPart()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
            // hide before delete
            htmlPreview.Visible = false;
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			        
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CataloguePreviewPart));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.ctrlPageGeneration = new ZalmeLin.WebsiteManagement.PageGenerationControl();
            this.pnlNavigatorPlace = new System.Windows.Forms.Panel();
            this.lblPreviewCaption = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.htmlPreview = new ZalmeLin.Framework.Components.HtmlPreview();
            this.pnlHeader.SuspendLayout();
            this.pnlError.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
            this.pnlHeader.Controls.Add(this.ctrlPageGeneration);
            this.pnlHeader.Controls.Add(this.pnlNavigatorPlace);
            this.pnlHeader.Controls.Add(this.lblPreviewCaption);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(640, 32);
            this.pnlHeader.TabIndex = 2;
            // 
            // ctrlPageGeneration
            // 
            this.ctrlPageGeneration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlPageGeneration.AutoStop = true;
            this.ctrlPageGeneration.AutoStopTimeLength = System.TimeSpan.Parse("00:03:00");
            this.ctrlPageGeneration.LabelColor = System.Drawing.Color.White;
            this.ctrlPageGeneration.Location = new System.Drawing.Point(224, 8);
            this.ctrlPageGeneration.Name = "ctrlPageGeneration";
            this.ctrlPageGeneration.Size = new System.Drawing.Size(114, 17);
            this.ctrlPageGeneration.TabIndex = 2;
            // 
            // pnlNavigatorPlace
            // 
            this.pnlNavigatorPlace.BackColor = System.Drawing.Color.Transparent;
            this.pnlNavigatorPlace.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNavigatorPlace.Location = new System.Drawing.Point(344, 0);
            this.pnlNavigatorPlace.Name = "pnlNavigatorPlace";
            this.pnlNavigatorPlace.Size = new System.Drawing.Size(296, 32);
            this.pnlNavigatorPlace.TabIndex = 3;
            // 
            // lblPreviewCaption
            // 
            this.lblPreviewCaption.AutoSize = true;
            this.lblPreviewCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviewCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPreviewCaption.ForeColor = System.Drawing.Color.White;
            this.lblPreviewCaption.Location = new System.Drawing.Point(8, 6);
            this.lblPreviewCaption.Name = "lblPreviewCaption";
            this.lblPreviewCaption.Size = new System.Drawing.Size(59, 19);
            this.lblPreviewCaption.TabIndex = 0;
            this.lblPreviewCaption.Text = "Preview";
            // 
            // pnlError
            // 
            this.pnlError.Controls.Add(this.pbIcon);
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Location = new System.Drawing.Point(0, 32);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(616, 80);
            this.pnlError.TabIndex = 6;
            this.pnlError.Visible = false;
            // 
            // pbIcon
            // 
            this.pbIcon.BackColor = System.Drawing.Color.Transparent;
            this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new System.Drawing.Point(8, 24);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(24, 26);
            this.pbIcon.TabIndex = 7;
            this.pbIcon.TabStop = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblError.Location = new System.Drawing.Point(48, 29);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(24, 17);
            this.lblError.TabIndex = 6;
            this.lblError.Text = "Info";
            // 
            // htmlPreview
            // 
            this.htmlPreview.CancelingNaivation = true;
            this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlPreview.FitToScreen = true;
            this.htmlPreview.Flags = 0;
            this.htmlPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.htmlPreview.Header = "";
            this.htmlPreview.Location = new System.Drawing.Point(0, 32);
            this.htmlPreview.Name = "htmlPreview";
            this.htmlPreview.Size = new System.Drawing.Size(640, 344);
            this.htmlPreview.TabIndex = 7;
            this.htmlPreview.TargetFrameName = "";
            this.htmlPreview.Uri = ((System.Uri)(null));
            // 
            // CataloguePreviewPart
            // 
            this.Controls.Add(this.htmlPreview);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.pnlHeader);
            this.Name = "CataloguePreviewPart";
            this.Size = new System.Drawing.Size(640, 376);
            this.pnlHeader.ResumeLayout(false);
            this.pnlError.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		protected override void BindControls()
		{
			base.BindControls();

			// Each call pairs a control member with a task member by name. GeneratePreviewEnded
			// both refreshes the browser and stops the generation indicator, which
			// GeneratePreviewStarted starts.
			BindMember(htmlPreview, "Uri", "PreviewUri");
			BindMember(htmlPreview, "RefreshView", "GeneratePreviewEnded");
			BindMember(ctrlPageGeneration, "Stop", "GeneratePreviewEnded");
			BindMember(ctrlPageGeneration, "Start", "GeneratePreviewStarted");
			BindMember(lblPreviewCaption, "Text", "TaskTitle");
			BindMember(lblError, "Text", "ErrorMessage");
			BindProperty(this, "HaveErrors", PropertyBindingFlags.IsOneWayDestinationBinding); 
		}

		public bool HaveErrors
		{
			get
			{
				return pnlError.Visible;
			}
			// The error panel and the browser are kept opposite, so one is shown exactly when the
			// other is hidden.
			set
			{
				pnlError.Visible = value;
				htmlPreview.Visible = !value;
			}
		}

		
		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis ();

			// Registers the header's right-docked panel as the target named NavigatorPlace.
			RegistryTargetUi("NavigatorPlace", pnlNavigatorPlace);	
		}
	}
}
