/*
 * Editor page for banner blocks. It places a title edit box, its caption and a tip label on the
 * common tab. It then binds the edit box to the task's Title and the tip label to its Tip, so the
 * tip text comes from the block rather than from the designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Janus.Windows.GridEX.EditControls;

using ZalmeLin.ProductManagement;
using ZalmeLin.Registration;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class BannerEditorPage : ContentBlockEditorPage
	{
		private EditBox ebTitle;
		protected Label lblTip;
		private System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BannerEditorPage()
		{
			InitializeComponent();
			// Runs after InitializeComponent, once the designer controls on the main tab exist.
			InitMainTab();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ebTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblTip = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Name = "tcMain";
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.lblTip);
			this.tpCommon.Controls.Add(this.ebTitle);
			this.tpCommon.Controls.Add(this.lblTitle);
			this.tpCommon.Location = new System.Drawing.Point(1, 22);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(508, 327);
			// 
			// ebTitle
			// 
			this.ebTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ebTitle.AutoScroll = false;
			this.ebTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebTitle.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.ebTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.ebTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebTitle.Location = new System.Drawing.Point(8, 24);
			this.ebTitle.Name = "ebTitle";
			this.ebTitle.Size = new System.Drawing.Size(488, 21);
			this.ebTitle.TabIndex = 6;
			this.ebTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(74)), ((System.Byte)(74)), ((System.Byte)(72)));
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(29, 17);
			this.lblTitle.TabIndex = 5;
			this.lblTitle.Text = "Title";
			// 
			// lblTip
			// 
			this.lblTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTip.BackColor = System.Drawing.Color.Transparent;
			this.lblTip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTip.Location = new System.Drawing.Point(8, 64);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new System.Drawing.Size(488, 48);
			this.lblTip.TabIndex = 8;
			// 
			// BannerEditorPage
			// 
			this.Name = "BannerEditorPage";
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();

			BindMember( ebTitle, "Text", "Title" );
			// The controller exposes Tip with a getter only, so this label displays the value and
			// has nothing to write back.
			BindMember( lblTip, "Text", "Tip" );
		}
	}
}
