/*
 * A question with a check box under it. The check box stands for the user setting named by the
 * key (e.g. AutoSaveChanges, AskBeforeClose): it shows the setting's value, and the value ticked
 * is saved to the user settings when the dialog closes with another answer than Cancel. A key that
 * names no setting is kept in the registry under the application's key.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonDialog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Question dialog with a check box remembered under a key.
	/// </summary>
	public class ConfirmationSavingDialogForm : CommonDialogFrame
	{
		private System.Windows.Forms.CheckBox chkRemember;
		private string key;

		public ConfirmationSavingDialogForm(string message, string caption, string checkMessage, string key, DialogType dialogType)
			: base(message, caption, GetButtons(dialogType), MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 0)
		{
			this.key = key;
			InitializeComponent();
			this.chkRemember.Text = checkMessage;
			this.chkRemember.Checked = ReadValue();
			FitToMessage();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.chkRemember = new System.Windows.Forms.CheckBox();
			this.pnlExtra.SuspendLayout();
			this.SuspendLayout();
			//
			// chkRemember
			//
			this.chkRemember.AutoSize = true;
			this.chkRemember.Location = new System.Drawing.Point(56, 4);
			this.chkRemember.Name = "chkRemember";
			//
			// pnlExtra
			//
			this.pnlExtra.Controls.Add(this.chkRemember);
			this.pnlExtra.Height = 28;
			//
			// ConfirmationSavingDialogForm
			//
			this.Name = "ConfirmationSavingDialogForm";
			this.Closed += new System.EventHandler(this.ConfirmationSavingDialogForm_Closed);
			this.pnlExtra.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private static MessageBoxButtons GetButtons(DialogType dialogType)
		{
			switch (dialogType)
			{
				case DialogType.YesNoCancelDialog:
					return MessageBoxButtons.YesNoCancel;
				case DialogType.OkDialog:
					return MessageBoxButtons.OK;
				case DialogType.OkCancelDialog:
					return MessageBoxButtons.OKCancel;
				default:
					return MessageBoxButtons.YesNo;
			}
		}

		private PropertyInfo SettingProperty
		{
			get
			{
				PropertyInfo property = SettingsUtils.UserSettings.GetType().GetProperty(key, BindingFlags.Instance | BindingFlags.Public);
				return property != null && property.PropertyType == typeof(bool) && property.CanWrite ? property : null;
			}
		}

		private bool ReadValue()
		{
			PropertyInfo property = SettingProperty;
			if (property != null)
				return (bool)property.GetValue(SettingsUtils.UserSettings, null);
			return RegUtils.GetStringValue(ObjectUtils.GetCurrentUserAppRegistryPath(), key) == Boolean.TrueString;
		}

		private void ConfirmationSavingDialogForm_Closed(object sender, EventArgs e)
		{
			if (this.DialogResult == DialogResult.Cancel)
				return;
			PropertyInfo property = SettingProperty;
			if (property != null)
			{
				property.SetValue(SettingsUtils.UserSettings, this.chkRemember.Checked, null);
				SettingsUtils.Save();
			}
			else
			{
				RegUtils.SetStringValue(ObjectUtils.GetCurrentUserAppRegistryPath(), key, this.chkRemember.Checked.ToString());
			}
		}
	}
}
