/*
 * Full-window screen that hosts the browser for an integrator task. The preview control is bound
 * to the task's Uri, PostData and Document, its DocumentComplete event runs the task's
 * AfterDocumentChanged, and the Done button is bound to the task's Cancel.
 */
namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ZalmeLin.Framework;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.Components;
	using ZalmeLin.Framework.CommonUtils;
	using Janus.Windows.UI;

	/// <summary>
	/// Summary description for SspIntegratorPart.
	/// </summary>
	public class SspIntegratorPart : UiPart
	{
		private System.Windows.Forms.Panel pnlBottom;
		private Janus.Windows.EditControls.UIButton btnClose;
		private ZalmeLin.Framework.Components.HtmlPreview htmlPreview;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SspIntegratorPart()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// The preview is added before the bottom panel, so the panel docks first and the preview
		/// fills the space left above it.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.htmlPreview = new ZalmeLin.Framework.Components.HtmlPreview();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlBottom.Controls.Add(this.btnClose);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 497);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(780, 43);
			this.pnlBottom.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnClose.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnClose.Location = new System.Drawing.Point(692, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.ShowFocusRectangle = false;
			this.btnClose.Size = new System.Drawing.Size(75, 24);
			this.btnClose.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnClose.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnClose.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnClose.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnClose.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnClose.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Done";
			this.btnClose.UseThemes = false;
			// 
			// htmlPreview
			// 
			this.htmlPreview.CancelingNaivation = false;
			this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlPreview.FitToScreen = true;
			this.htmlPreview.Flags = 0;
			this.htmlPreview.Header = "";
			this.htmlPreview.Location = new System.Drawing.Point(0, 0);
			this.htmlPreview.Name = "htmlPreview";
			this.htmlPreview.Size = new System.Drawing.Size(780, 497);
			this.htmlPreview.TabIndex = 3;
			this.htmlPreview.TargetFrameName = "";
			this.htmlPreview.Uri = null;
			// 
			// SspIntegratorPart
			// 
			this.Controls.Add(this.htmlPreview);
			this.Controls.Add(this.pnlBottom);
			this.Name = "SspIntegratorPart";
			this.Size = new System.Drawing.Size(780, 540);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void BindControls()
		{
			base.BindControls ();
			this.BindMember ( this.htmlPreview, "Uri", "Uri" );
			this.BindMember ( this.htmlPreview, "PostData", "PostData" );
			this.BindMember ( this.htmlPreview, "Document", "Document" ); 
			// Each completed page goes to the task's page processing, as does every new Document
			// value bound above.
			this.BindMember ( this.htmlPreview, "DocumentComplete", "AfterDocumentChanged" );
			// Done is bound to Cancel, so closing early goes through the task's CanCancel
			// question.
			this.BindMember ( this.btnClose, "Click", "Cancel" );
		}
		#endregion

		public override FormWindowState WindowState
		{
			get
			{
				return FormWindowState.Maximized;
			}
		}
	}
}
