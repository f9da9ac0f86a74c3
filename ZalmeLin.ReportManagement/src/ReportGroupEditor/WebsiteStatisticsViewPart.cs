/*
 * Page that shows website statistics in an HTML preview or, when the bound task reports an error,
 * an error label in its place. BindControls ties the preview's Header, PostData and Uri to the
 * model, and pushes ErrorText and HaveErrors from model to page only.
 */
namespace ZalmeLin.ReportManagement.ReportGroupEditor
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using ZalmeLin.Framework;
	using ZalmeLin.Framework.Binding;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.Components;
	using ZalmeLin.ReportManagement.WebsiteStatisticsView;

	using NLog;

	public class WebsiteStatisticsViewPart : UiPart
	{
		#region Views properties 
		private System.Windows.Forms.Label lblError;
		private HtmlPreview htmlPreview;

		/// <summary>
		/// The label's visibility holds the state, and setting it shows exactly one of the label
		/// and the preview.
		/// </summary>
		public bool HaveErrors
		{
			get
			{
				return this.lblError.Visible;
			}
			set
			{
				this.lblError.Visible = value;
				this.htmlPreview.Visible = !value;
			}
		}

		#endregion

		#region Construction and destruction
		private System.ComponentModel.IContainer components = null;

		public WebsiteStatisticsViewPart()
		{ /// <summary>
			/// Required for Windows Form Designer support
			/// </summary>
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{ /// <summary>
			/// Clean up any resources being used.
			/// </summary>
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
        
		#region Designer generated code

		private void InitializeComponent()
		{
			this.lblError = new System.Windows.Forms.Label();
			this.htmlPreview = new ZalmeLin.Framework.Components.HtmlPreview();
			this.SuspendLayout();
			// 
			// lblError
			// 
			this.lblError.Location = new System.Drawing.Point(16, 16);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(488, 104);
			this.lblError.TabIndex = 5;
			this.lblError.Text = "label1";
			// 
			// htmlPreview
			// 
			this.htmlPreview.CancelingNaivation = false;
			this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlPreview.FitToScreen = false;
			this.htmlPreview.Flags = 0;
			this.htmlPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.htmlPreview.Header = "";
			this.htmlPreview.Location = new System.Drawing.Point(0, 0);
			this.htmlPreview.Name = "htmlPreview";
			this.htmlPreview.Size = new System.Drawing.Size(536, 464);
			this.htmlPreview.TabIndex = 6;
			this.htmlPreview.TargetFrameName = "";
			this.htmlPreview.Uri = null;
			// 
			// WebsiteStatisticsViewPart
			// 
			this.Controls.Add(this.htmlPreview);
			this.Controls.Add(this.lblError);
			this.Name = "WebsiteStatisticsViewPart";
			this.Size = new System.Drawing.Size(536, 464);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();

			BindMember(this.htmlPreview, "Header");
			BindMember(this.htmlPreview, "PostData");
			BindMember(this.htmlPreview, "Uri");
			BindProperty(this.lblError, "Text", "ErrorText", 
				PropertyBindingFlags.ModelToPage);
			// Binding to this control's own HaveErrors lets the model's flag switch both child
			// controls through the setter above.
			BindProperty(this, "HaveErrors", "HaveErrors", 
				PropertyBindingFlags.ModelToPage);
		}
	}
}
