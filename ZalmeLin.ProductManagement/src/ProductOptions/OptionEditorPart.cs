/*
 * Base editor part for product option editors: a wizard bar with Cancel, Previous and Create
 * Option takes the place of the standard buttons while the task is in wizard mode, switched
 * through ShowWizzardButtons bound to the task's IsWizzardMode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class OptionEditorPart : BaseRowEditor
	{
		#region Variables declaration
		
		private Panel pnlWizardButtons;
		private Janus.Windows.EditControls.UIButton butCancel;
		private Janus.Windows.EditControls.UIButton btnPrevious;
		private Janus.Windows.EditControls.UIButton btnCreateOption;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructors

		public OptionEditorPart() 
		{
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion


		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionEditorPart));
			this.pnlWizardButtons = new System.Windows.Forms.Panel();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.btnPrevious = new Janus.Windows.EditControls.UIButton();
			this.btnCreateOption = new Janus.Windows.EditControls.UIButton();
			this.pnlControls.SuspendLayout();
			this.pnlWizardButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.pnlWizardButtons);
			this.pnlControls.Name = "pnlControls";
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// pnlWizardButtons
			// 
			this.pnlWizardButtons.BackColor = Color.FromArgb(106, 134, 163);
			this.pnlWizardButtons.Controls.Add(this.butCancel);
			this.pnlWizardButtons.Controls.Add(this.btnPrevious);
			this.pnlWizardButtons.Controls.Add(this.btnCreateOption);
			this.pnlWizardButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlWizardButtons.Location = new System.Drawing.Point(0, 208);
			this.pnlWizardButtons.Name = "pnlWizardButtons";
			this.pnlWizardButtons.Size = new System.Drawing.Size(336, 40);
			this.pnlWizardButtons.TabIndex = 7;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = Color.FromArgb(114, 152, 189);
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(246, 10);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 20);
			this.butCancel.StateStyles.FormatStyle.BackColor = Color.FromArgb(244, 244, 244);
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223, 223, 223);
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223, 223, 223);
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244, 244, 244);
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnPrevious.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnPrevious.FlatBorderColor = Color.FromArgb(114, 152, 189);
			this.btnPrevious.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnPrevious.Location = new System.Drawing.Point(56, 10);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.ShowFocusRectangle = false;
			this.btnPrevious.Size = new System.Drawing.Size(80, 20);
			this.btnPrevious.StateStyles.FormatStyle.BackColor = Color.FromArgb(244, 244, 244);
			this.btnPrevious.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223, 223, 223);
			this.btnPrevious.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnPrevious.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223, 223, 223);
			this.btnPrevious.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244, 244, 244);
			this.btnPrevious.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "< Previous";
			this.btnPrevious.UseThemes = false;
			// 
			// btnCreateOption
			// 
			this.btnCreateOption.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCreateOption.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCreateOption.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnCreateOption.FlatBorderColor = Color.FromArgb(114, 152, 189);
			this.btnCreateOption.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCreateOption.Location = new System.Drawing.Point(144, 10);
			this.btnCreateOption.Name = "btnCreateOption";
			this.btnCreateOption.ShowFocusRectangle = false;
			this.btnCreateOption.Size = new System.Drawing.Size(80, 20);
			this.btnCreateOption.StateStyles.FormatStyle.BackColor = Color.FromArgb(244, 244, 244);
			this.btnCreateOption.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(223, 223, 223);
			this.btnCreateOption.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCreateOption.StateStyles.PressedFormatStyle.BackColor = Color.FromArgb(223, 223, 223);
			this.btnCreateOption.StateStyles.PressedFormatStyle.BackColorGradient = Color.FromArgb(244, 244, 244);
			this.btnCreateOption.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.btnCreateOption.TabIndex = 0;
			this.btnCreateOption.Text = "Create Option";
			this.btnCreateOption.UseThemes = false;
			// 
			// OptionEditorPart
			// 
			this.Name = "OptionEditorPart";
			this.PnlButtonsVisible = false;
			this.StandardButtonsVisible = false;
			this.pnlControls.ResumeLayout(false);
			this.pnlWizardButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Internal binding
		protected override void BindControls()
		{
			base.BindControls ();
			this.BindMember(this, "ShowWizzardButtons", "IsWizzardMode");
            this.BindMember(this.butCancel, "Click", "Cancel");
			// Previous also runs the task's Cancel; when an option is being added, the wizard
			// answers a cancelled editor by going back to the type choice.
			this.BindMember(this.btnPrevious, "Click", "Cancel");
		}
		#endregion


		#region Public properties

		public bool ShowWizzardButtons
		{
			get{	return pnlWizardButtons.Visible;}
			set
			{
				pnlWizardButtons.Visible = value;
				// The two button sets are kept mutually exclusive: showing one hides the other.
				this.StandardButtonsVisible = !value;
			}
		}
		#endregion

		
	}
}
