/*
 * A settings panel with three check boxes bound by name to the controller's AutoSave,
 * AskBeforeClose and RemoveMsWordStyles members. A bottom-docked panel holds the Done and Cancel
 * buttons, which carry DialogResult OK and Cancel. The model must be an IUiController, as
 * ControlledPage.Bind requires.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.AppSettingsEditor
{
	/// <summary>
	/// Summary description for ApplicationSettingsEditorPart.
	/// </summary>
    public class ApplicationSettingsEditorPart : UiPart
	{
		private Janus.Windows.EditControls.UICheckBox cbxShowDialog;
		private System.Windows.Forms.Panel panel1;
		private Janus.Windows.EditControls.UIButton butCancel;
		private Janus.Windows.EditControls.UIButton butOk;
		private Janus.Windows.EditControls.UICheckBox cbxAskBeforeClose;
		private Janus.Windows.EditControls.UICheckBox cbxRemoveMsWordStyles;
        /// <summary> 
        ///	Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ApplicationSettingsEditorPart()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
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

        private void InitializeComponent()
        {
			this.cbxShowDialog = new Janus.Windows.EditControls.UICheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.butOk = new Janus.Windows.EditControls.UIButton();
			this.cbxAskBeforeClose = new Janus.Windows.EditControls.UICheckBox();
			this.cbxRemoveMsWordStyles = new Janus.Windows.EditControls.UICheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbxShowDialog
			// 
			this.cbxShowDialog.Location = new System.Drawing.Point(16, 44);
			this.cbxShowDialog.Name = "cbxShowDialog";
			this.cbxShowDialog.Size = new System.Drawing.Size(352, 16);
			this.cbxShowDialog.TabIndex = 24;
			this.cbxShowDialog.Text = "Automatically save changes on exiting from edit mode";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.panel1.Controls.Add(this.butCancel);
			this.panel1.Controls.Add(this.butOk);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 119);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(376, 41);
			this.panel1.TabIndex = 25;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(280, 8);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(88, 21);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 41;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// butOk
			// 
			this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOk.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOk.Location = new System.Drawing.Point(184, 8);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(88, 21);
			this.butOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOk.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOk.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOk.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOk.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOk.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOk.TabIndex = 40;
			this.butOk.Text = "Done";
			this.butOk.UseThemes = false;
			// 
			// cbxAskBeforeClose
			// 
			this.cbxAskBeforeClose.Location = new System.Drawing.Point(16, 16);
			this.cbxAskBeforeClose.Name = "cbxAskBeforeClose";
			this.cbxAskBeforeClose.Size = new System.Drawing.Size(320, 16);
			this.cbxAskBeforeClose.TabIndex = 26;
			this.cbxAskBeforeClose.Text = ResourceMgr.GetRS(this.GetType(), "#ask_me_before_existing_from_application");
			// 
			// cbxRemoveMsWordStyles
			// 
			this.cbxRemoveMsWordStyles.Location = new System.Drawing.Point(16, 72);
			this.cbxRemoveMsWordStyles.Name = "cbxRemoveMsWordStyles";
			this.cbxRemoveMsWordStyles.Size = new System.Drawing.Size(352, 16);
			this.cbxRemoveMsWordStyles.TabIndex = 24;
			this.cbxRemoveMsWordStyles.Text = "Remove MS Word styles before generating pages";
			// 
			// ApplicationSettingsEditorPart
			// 
			this.Controls.Add(this.cbxAskBeforeClose);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.cbxShowDialog);
			this.Controls.Add(this.cbxRemoveMsWordStyles);
			this.Name = "ApplicationSettingsEditorPart";
			this.Size = new System.Drawing.Size(376, 160);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Looks the check box text up again through ResourceMgr, using the text already set in
			// InitializeComponent as the key.
			this.cbxAskBeforeClose.Text = ResourceMgr.GetRS(this.GetType(), this.cbxAskBeforeClose.Text);
		}

		protected override void BindControls()
		{
			// Keeps the UpdateControls and UpdateModel links from ControlledPage before the check
			// box links are added.
			base.BindControls ();
			// Each check box's Checked property is linked to the model member named in the last
			// argument.
			this.BindMember(this.cbxShowDialog, "Checked", "AutoSave");
            this.BindMember(this.cbxShowDialog, "Checked", "AutoSave");
            this.BindMember(this.cbxAskBeforeClose, "Checked", "AskBeforeClose");
			this.BindMember(this.cbxRemoveMsWordStyles, "Checked", "RemoveMsWordStyles");
		}

	}
}
