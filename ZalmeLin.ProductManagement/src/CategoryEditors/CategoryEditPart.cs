/*
 * Windows Forms panel for editing one category, with a Details tab holding the name box and HTML
 * description editor and a Thumbnail Image tab. The framework calls BindControls to tie the
 * controls to the edited category's fields and RegistryTargetUis to name the thumbnail tab as the
 * place where the media library panel is shown. The Done and Cancel buttons carry OK and Cancel
 * dialog results.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components.LookAndFeel;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// Summary description for CategoryEditPart.
	/// </summary>
	public class CategoryEditPart : TaskUiContext
	{
		#region "Statments"
		/// <summary>
		/// Holds the components created with it in InitializeComponent, among them
		/// cmpJanusStyledTabButtons, so that Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion
		#region "Controls"

		private System.Windows.Forms.Panel pnlButtons;
		/// <summary>
		/// Protected, unlike most of the other controls, so derived parts can reach the Done and
		/// Cancel buttons.
		/// </summary>
		protected Janus.Windows.EditControls.UIButton butOK;
		protected Janus.Windows.EditControls.UIButton butCancel;
		/// <summary>
		/// Served by cmpJanusStyledTabButtons once the constructor assigns it as ServedTab.
		/// </summary>
		private Janus.Windows.UI.Tab.UITab tbcControls;
		protected Janus.Windows.UI.Tab.UITabPage tbpCommon;
		private ZalmeLin.HtmlEditor.HtmlEditorControl hteDescription;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Label lblName;
		/// <summary>
		/// Starts hidden and holds no controls of its own; its content comes from the part
		/// registered against it in RegistryTargetUis.
		/// </summary>
		private Janus.Windows.UI.Tab.UITabPage tbpThumbnail;
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		#endregion
		#region "Constructors"
		public CategoryEditPart()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The styled tab buttons need their served tab set after InitializeComponent has
			// created tbcControls.
			cmpJanusStyledTabButtons.Style = JanusStyledTabButtons.ButtonStyle.Editor;
			cmpJanusStyledTabButtons.ServedTab = this.tbcControls;
		}

		#endregion
		#region "Dispose"

		/// <summary>
		/// Disposes the components container, and with it the styled tab buttons, before the base
		/// class disposes the rest of the part.
		/// </summary>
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
		#endregion

		/// <summary>
		/// The tab control fills the part above the 48-pixel button panel; 486 plus 48 gives the
		/// part's height of 534. Layout is suspended while children are added and resumed at the
		/// end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.tbcControls = new Janus.Windows.UI.Tab.UITab();
			this.tbpCommon = new Janus.Windows.UI.Tab.UITabPage();
			this.hteDescription = new ZalmeLin.HtmlEditor.HtmlEditorControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.tbpThumbnail = new Janus.Windows.UI.Tab.UITabPage();
			this.cmpJanusStyledTabButtons = new ZalmeLin.Framework.Components.LookAndFeel.JanusStyledTabButtons(this.components);
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.tbpCommon.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 486);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(664, 48);
			this.pnlButtons.TabIndex = 5;
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOK.Location = new System.Drawing.Point(480, 12);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(574, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.tbpCommon);
			this.tbcControls.Controls.Add(this.tbpThumbnail);
			this.tbcControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcControls.Location = new System.Drawing.Point(0, 0);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.Size = new System.Drawing.Size(664, 486);
			this.tbcControls.TabIndex = 6;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {this.tbpCommon, this.tbpThumbnail});

			// 
			// tbpCommon
			// 
			this.tbpCommon.Controls.Add(this.hteDescription);
			this.tbpCommon.Controls.Add(this.panel1);
			this.tbpCommon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tbpCommon.Key = "tbpCommon";
			this.tbpCommon.Location = new System.Drawing.Point(1, 22);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(660, 461);
			this.tbpCommon.TabIndex = 1;
			this.tbpCommon.Text = "Details";
			// 
			// hteDescription
			// 
			this.hteDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hteDescription.HtmlText = "";
			this.hteDescription.Location = new System.Drawing.Point(0, 50);
			this.hteDescription.Name = "hteDescription";
			this.hteDescription.Size = new System.Drawing.Size(660, 411);
			this.hteDescription.TabIndex = 11;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblName);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(660, 50);
			this.panel1.TabIndex = 12;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(33, 17);
			this.lblName.TabIndex = 10;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtName.AutoScroll = false;
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtName.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ButtonControl;
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtName.Location = new System.Drawing.Point(72, 16);
			this.txtName.MaxLength = 64;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(576, 21);
			this.txtName.TabIndex = 9;
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// tbpThumbnail
			// 
			this.tbpThumbnail.Location = new System.Drawing.Point(1, 22);
			this.tbpThumbnail.Name = "tbpThumbnail";
			this.tbpThumbnail.Size = new System.Drawing.Size(660, 461);
			this.tbpThumbnail.TabIndex = 2;
			this.tbpThumbnail.Text = "Thumbnail Image";
			this.tbpThumbnail.Visible = false;
			// 
			// CategoryEditPart
			// 
			this.Controls.Add(this.tbcControls);
			this.Controls.Add(this.pnlButtons);
			this.Name = "CategoryEditPart";
			this.Size = new System.Drawing.Size(664, 534);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.tbpCommon.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Created with the components container in InitializeComponent and configured in the
		/// constructor.
		/// </summary>
		private ZalmeLin.Framework.Components.LookAndFeel.JanusStyledTabButtons cmpJanusStyledTabButtons;
		#region "BindControls"
		protected override void BindControls()
		{
			// Two-way binds the name box to Name; the box accepts at most 64 characters.
			BindMember(txtName, "Text", "Name");
			BindMember(this.hteDescription, "HtmlEditorConfiguration");
			// The description editor's HTML text is bound to Description, alongside its editor
			// configuration bound on the line above.
			BindMember(this.hteDescription, "HtmlText", "Description");
		}
		#endregion
		#region "RegistryTargetUis"
		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();
			// Hosts the part registered as MediaLibraryCenterPart inside the thumbnail tab, in
			// addition to the targets the base class registers.
			RegistryTargetUi("MediaLibraryCenterPart", this.tbpThumbnail);
		}
		#endregion
	}
}
