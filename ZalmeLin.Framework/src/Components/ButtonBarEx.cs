/*
 * A fixed 800 by 32 toolbar with Done, Revert All Changes and Cancel buttons on a gradient group
 * box. InitializeComponent wires each button's Click to a protected On method, which raises Apply,
 * Reset or Cancel with this control as sender and EventArgs.Empty. The host shows or hides the
 * revert button through ResetButton and enables or disables it through
 * RevertAllChangesButtonEnabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Done and Cancel also carry the DialogResult values OK and Cancel, and all three buttons sit
	/// at fixed x positions (456, 600, 704) anchored to the top right.
	/// </summary>
	public class ButtonBarEx : UserControl
	{
		/// <summary>
		/// These are raised only by OnCancel, OnApply and OnReset, always with this control as
		/// sender rather than the clicked button.
		/// </summary>
		public event EventHandler Cancel;
		public event EventHandler Apply;
		public event EventHandler Reset;

		/// <summary>
		/// Backing value for ResetButton; only the setter brings the revert button's visibility in
		/// line with it.
		/// </summary>
		private bool resetButton = false;
		private Point applyLocation;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIButton butCancel;
		private Janus.Windows.EditControls.UIButton butRevertAllChanges;
		private Janus.Windows.EditControls.UIButton butApplyChanges;
		/// <summary>
		/// InitializeComponent never assigns a container here, so this stays null and Dispose skips
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ButtonBarEx()
		{
			// Must run before ResetButton or RevertAllChangesButtonEnabled is used, since both
			// reach butRevertAllChanges, which is null until this call.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.butApplyChanges = new Janus.Windows.EditControls.UIButton();
			this.butRevertAllChanges = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this.butApplyChanges);
			this.uiGroupBox1.Controls.Add(this.butRevertAllChanges);
			this.uiGroupBox1.Controls.Add(this.butCancel);
			this.uiGroupBox1.DisabledFormatStyle.BackColor = System.Drawing.Color.Maroon;
			this.uiGroupBox1.DisabledFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Transparent;
			this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBox1.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(73)), ((System.Byte)(110)), ((System.Byte)(146)));
			this.uiGroupBox1.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(84)), ((System.Byte)(128)));
			this.uiGroupBox1.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.uiGroupBox1.FormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(800, 32);
			this.uiGroupBox1.TabIndex = 0;
			this.uiGroupBox1.UseThemes = false;
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.ToolBar;
			// 
			// butApplyChanges
			// 
			this.butApplyChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butApplyChanges.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butApplyChanges.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butApplyChanges.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butApplyChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butApplyChanges.Location = new System.Drawing.Point(600, 5);
			this.butApplyChanges.Name = "butApplyChanges";
			this.butApplyChanges.Size = new System.Drawing.Size(88, 21);
			this.butApplyChanges.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butApplyChanges.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butApplyChanges.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butApplyChanges.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butApplyChanges.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butApplyChanges.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butApplyChanges.TabIndex = 1;
			this.butApplyChanges.Text = "Done";
			this.butApplyChanges.UseThemes = false;
			this.butApplyChanges.Click += new System.EventHandler(this.butApplyChanges_Click);
			// 
			// butRevertAllChanges
			// 
			this.butRevertAllChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butRevertAllChanges.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butRevertAllChanges.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butRevertAllChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butRevertAllChanges.Location = new System.Drawing.Point(456, 5);
			this.butRevertAllChanges.Name = "butRevertAllChanges";
			this.butRevertAllChanges.Size = new System.Drawing.Size(128, 21);
			this.butRevertAllChanges.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butRevertAllChanges.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butRevertAllChanges.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butRevertAllChanges.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butRevertAllChanges.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butRevertAllChanges.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butRevertAllChanges.TabIndex = 0;
			this.butRevertAllChanges.Text = "Revert All Changes";
			this.butRevertAllChanges.UseThemes = false;
			this.butRevertAllChanges.Click += new System.EventHandler(this.butRevertAllChanges_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(704, 5);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(88, 21);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// ButtonBarEx
			// 
			this.Controls.Add(this.uiGroupBox1);
			this.Name = "ButtonBarEx";
			this.Size = new System.Drawing.Size(800, 32);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Done and Cancel keep their fixed, right-anchored positions, so hiding the revert button
		/// leaves an empty slot at x 456.
		/// </summary>
		public bool ResetButton
		{
			get{return resetButton;}
			set
			{
				// The field is stored first, so the getter already reports the new value while the
				// button is being shown or hidden.
				resetButton=value;
				// The two checks cover both values, and each one invalidates the control so the
				// change is repainted.
				if (!value)
				{
					this.butRevertAllChanges.Visible=false;
					this.Invalidate();
				}
				if (value)
				{
					this.butRevertAllChanges.Visible=true;
					this.Invalidate();					
				}
			}
		}

		/// <summary>
		/// The Click sender and args are dropped; subscribers to Apply learn only that Done was
		/// pressed.
		/// </summary>
		private void butApplyChanges_Click(object sender, EventArgs e)
		{
			OnApply();
		}

		private void butRevertAllChanges_Click(object sender, EventArgs e)
		{
			OnReset();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			OnCancel();
		}

		/// <summary>
		/// Raising is skipped when no handler is attached, so a click with no subscribers has no
		/// effect here.
		/// </summary>
		protected void OnCancel()
		{
			if (Cancel != null)
				Cancel(this, EventArgs.Empty);
		}

		protected void OnApply()
		{
			if (Apply != null)
				Apply(this, EventArgs.Empty);
		}

		protected void OnReset()
		{
			if (Reset != null)
				Reset(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Hidden from the property grid; the value is read from and written to the button directly
		/// rather than stored.
		/// </summary>
		[Browsable(false)]
		public bool RevertAllChangesButtonEnabled
		{
			get
			{
				// Independent of ResetButton, so a hidden button can still report true here.
				return butRevertAllChanges.Enabled;
			}
			set
			{
				butRevertAllChanges.Enabled = value;
			}
		}
	}
}
