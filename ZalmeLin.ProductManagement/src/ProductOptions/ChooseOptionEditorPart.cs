/*
 * First wizard page for a new product option: four radio buttons pick the option kind, exposed as
 * the OptionType property, and BindControls ties that property and the Next button's Click to the
 * task. Picking a button raises OptionTypeChanged once per change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// First page of the product option wizard: the kind of option to add.
	/// </summary>
	public class ChooseOptionEditorPart : UiPart
	{
		/// <summary>
		/// Raised only when a radio button becomes checked, never when one is cleared.
		/// </summary>
		public event EventHandler OptionTypeChanged;

		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.RadioButton rbText;
		private System.Windows.Forms.RadioButton rbList;
		private System.Windows.Forms.RadioButton rbRadioButton;
		private System.Windows.Forms.RadioButton rbCheckbox;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnNext;
		private System.ComponentModel.Container components = null;

		public ChooseOptionEditorPart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.rbText = new System.Windows.Forms.RadioButton();
			this.rbList = new System.Windows.Forms.RadioButton();
			this.rbRadioButton = new System.Windows.Forms.RadioButton();
			this.rbCheckbox = new System.Windows.Forms.RadioButton();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(576, 30);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "   New Product Option";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(16, 48);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(500, 20);
			this.lblInfo.TabIndex = 1;
			this.lblInfo.Text = "Choose the kind of option:";
			// 
			// rbText
			// 
			this.rbText.Location = new System.Drawing.Point(32, 80);
			this.rbText.Name = "rbText";
			this.rbText.Size = new System.Drawing.Size(400, 24);
			this.rbText.TabIndex = 2;
			this.rbText.Text = "Edit box";
			this.rbText.CheckedChanged += new System.EventHandler(this.rbOptionType_CheckedChanged);
			// 
			// rbList
			// 
			this.rbList.Location = new System.Drawing.Point(32, 112);
			this.rbList.Name = "rbList";
			this.rbList.Size = new System.Drawing.Size(400, 24);
			this.rbList.TabIndex = 3;
			this.rbList.Text = "Multiple choice list";
			this.rbList.CheckedChanged += new System.EventHandler(this.rbOptionType_CheckedChanged);
			// 
			// rbRadioButton
			// 
			this.rbRadioButton.Location = new System.Drawing.Point(32, 144);
			this.rbRadioButton.Name = "rbRadioButton";
			this.rbRadioButton.Size = new System.Drawing.Size(400, 24);
			this.rbRadioButton.TabIndex = 4;
			this.rbRadioButton.Text = "Single choice list";
			this.rbRadioButton.CheckedChanged += new System.EventHandler(this.rbOptionType_CheckedChanged);
			// 
			// rbCheckbox
			// 
			this.rbCheckbox.Location = new System.Drawing.Point(32, 176);
			this.rbCheckbox.Name = "rbCheckbox";
			this.rbCheckbox.Size = new System.Drawing.Size(400, 24);
			this.rbCheckbox.TabIndex = 5;
			this.rbCheckbox.Text = "Check box";
			this.rbCheckbox.CheckedChanged += new System.EventHandler(this.rbOptionType_CheckedChanged);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(576, 40);
			this.pnlButtons.TabIndex = 6;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(480, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 23);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "Next >";
			// 
			// ChooseOptionEditorPart
			// 
			this.Controls.Add(this.rbCheckbox);
			this.Controls.Add(this.rbRadioButton);
			this.Controls.Add(this.rbList);
			this.Controls.Add(this.rbText);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.lblHeader);
			this.Name = "ChooseOptionEditorPart";
			this.Size = new System.Drawing.Size(576, 456);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			this.BindMember(this, "OptionType");
			// A click on Next is routed to the task member named Next.
			this.BindMember(btnNext, "Click", "Next");
		}

		/// <summary>
		/// The kind of option chosen, bound to the task's OptionType.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionType OptionType
		{
			get
			{
				if (rbText.Checked)
				{
					return OptionType.Text;
				}
				if (rbList.Checked)
				{
					return OptionType.List;
				}
				if (rbRadioButton.Checked)
				{
					return OptionType.RadioButton;
				}
				// Falls back to Checkbox when no button is checked, so a fresh page with none
				// checked reads as Checkbox.
				return OptionType.Checkbox;
			}
			set
			{
				// Each of the four buttons is set, so a value matching none of them leaves all
				// unchecked, and the getter then returns Checkbox.
				rbText.Checked = value == OptionType.Text;
				rbList.Checked = value == OptionType.List;
				rbRadioButton.Checked = value == OptionType.RadioButton;
				rbCheckbox.Checked = value == OptionType.Checkbox;
			}
		}

		private void rbOptionType_CheckedChanged(object sender, EventArgs e)
		{
			// Switching buttons raises CheckedChanged on both the old and the new one; the Checked
			// test keeps only the new one.
			if (((RadioButton)sender).Checked && OptionTypeChanged != null)
			{
				OptionTypeChanged(this, EventArgs.Empty);
			}
		}
	}
}
