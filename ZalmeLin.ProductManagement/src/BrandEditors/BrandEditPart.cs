/*
 * Builds a two-tab editor surface with a button strip docked along the bottom. The name box is
 * bound to the task's Name value. The Thumbnail Image tab is registered as the host for whatever
 * part is registered as MediaLibraryCenterPart. Done and Cancel pass straight to the attached
 * task's Finish and Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.BrandEditors
{
	/// <summary>
	/// Part of the brand editor: a Details tab with the name box and a Thumbnail Image tab where
	/// the media library part of the brand's image editor is shown. Done finishes the editor,
	/// Cancel cancels it.
	/// </summary>
	public class BrandEditPart : TaskUiContext
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlButtons;
		protected Janus.Windows.EditControls.UIButton butOK;
		protected Janus.Windows.EditControls.UIButton butCancel;
		private Janus.Windows.UI.Tab.UITab tbcControls;
		protected Janus.Windows.UI.Tab.UITabPage tbpCommon;
		private Janus.Windows.UI.Tab.UITabPage tbpThumbnail;
		protected System.Windows.Forms.Label lblName;
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;

		public BrandEditPart()
		{
			InitializeComponent();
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
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.tbcControls = new Janus.Windows.UI.Tab.UITab();
			this.tbpCommon = new Janus.Windows.UI.Tab.UITabPage();
			this.tbpThumbnail = new Janus.Windows.UI.Tab.UITabPage();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.tbpCommon.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 386);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(664, 48);
			this.pnlButtons.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Location = new System.Drawing.Point(480, 12);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.Location = new System.Drawing.Point(574, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.tbpCommon);
			this.tbcControls.Controls.Add(this.tbpThumbnail);
			this.tbcControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcControls.Location = new System.Drawing.Point(0, 0);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.Size = new System.Drawing.Size(664, 386);
			this.tbcControls.TabIndex = 0;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {this.tbpCommon, this.tbpThumbnail});
			// 
			// tbpCommon
			// 
			this.tbpCommon.Controls.Add(this.lblName);
			this.tbpCommon.Controls.Add(this.txtName);
			this.tbpCommon.Location = new System.Drawing.Point(1, 22);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(660, 361);
			this.tbpCommon.TabIndex = 0;
			this.tbpCommon.Text = "Details";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(72, 16);
			this.txtName.MaxLength = 64;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(576, 21);
			this.txtName.TabIndex = 1;
			// 
			// tbpThumbnail
			// 
			this.tbpThumbnail.Location = new System.Drawing.Point(1, 22);
			this.tbpThumbnail.Name = "tbpThumbnail";
			this.tbpThumbnail.Size = new System.Drawing.Size(660, 361);
			this.tbpThumbnail.TabIndex = 1;
			this.tbpThumbnail.Text = "Thumbnail Image";
			// 
			// BrandEditPart
			// 
			this.Controls.Add(this.tbcControls);
			this.Controls.Add(this.pnlButtons);
			this.Name = "BrandEditPart";
			this.Size = new System.Drawing.Size(664, 434);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.tbpCommon.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void BindControls()
		{
			// Only the name box is bound here, and base.BindControls is not called, unlike
			// RegistryTargetUis below.
			BindMember(txtName, "Text", "Name");
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();
			RegistryTargetUi("MediaLibraryCenterPart", this.tbpThumbnail);
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Task can be null when the part has no task attached; both buttons then do nothing.
			if (Task != null)
			{
				Task.Finish();
			}
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			if (Task != null)
			{
				Task.Cancel();
			}
		}
	}
}
