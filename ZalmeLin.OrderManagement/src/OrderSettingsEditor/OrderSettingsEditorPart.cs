/*
 * Editor page with one tab where the user picks how many days (1, 3, 7, 15 or 30) an order is kept
 * before archiving. The ArchivedPeriod property reads and writes the combo box's selected value,
 * and BindControls registers that property with the binding framework under the name
 * "ArchivedPeriod". Any text or selection change in the combo raises ArchivedPeriodChanged. The
 * Done and Cancel buttons return OK or Cancel as their dialog results.
 */
namespace ZalmeLin.OrderManagement.OrderSettingsEditor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Janus.Windows.EditControls;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.Binding.PropertyTypeBridge;
	using ZalmeLin.Framework.Binding.ControlsRender;
	using ZalmeLin.Framework.Binding;
	using ValidationException = ZalmeLin.Framework.ValidationException;

	public class OrderSettingsEditorPart : TabbedEditorPart
	{
		#region Fields	
			private Panel pnlButtons;
			protected UIButton butOK;
			protected System.Windows.Forms.Label lblInfo1;
			protected System.Windows.Forms.Label lblInfo2;
			protected System.Windows.Forms.Label lblDays;
			protected UIComboBox cmbDays;
			protected UIButton butCancel;
			private IItemsCollectionFormatter archivedPeriodFormatter = new ObjectToUiComboBoxItemFormatter(new ControlRender(), true);
			public event EventHandler ArchivedPeriodChanged;
		#endregion
		public OrderSettingsEditorPart()
		{
			InitializeComponent();
			InitMainTab();
		}
		#region Binding===============================================================		
		protected override void BindControls()
		{
			base.BindControls ();

			BindMember(this, "ArchivedPeriod");

		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderSettingsEditorPart));
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
			this.lblInfo1 = new System.Windows.Forms.Label();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.lblDays = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.cmbDays = new Janus.Windows.EditControls.UIComboBox();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Name = "tcMain";
			this.tcMain.Size = new System.Drawing.Size(624, 352);
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.cmbDays);
			this.tpCommon.Controls.Add(this.lblDays);
			this.tpCommon.Controls.Add(this.lblInfo2);
			this.tpCommon.Controls.Add(this.lblInfo1);
			this.tpCommon.Location = new System.Drawing.Point(1, 22);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(620, 327);
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tpCommon.Text = "Orders Archiving";
			// 
			// lblInfo1
			// 
			this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo1.Location = new System.Drawing.Point(16, 16);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(568, 24);
			this.lblInfo1.TabIndex = 1;
			this.lblInfo1.Text = "ZalmeLin automatically archives the orders which are completed, cancelled or returned.";
			// 
			// lblInfo2
			// 
			this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
			this.lblInfo2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblInfo2.Location = new System.Drawing.Point(16, 48);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(568, 24);
			this.lblInfo2.TabIndex = 2;
			this.lblInfo2.Text = "Please specify the length of time an order is retained before it is archived.";
			// 
			// lblDays
			// 
			this.lblDays.BackColor = System.Drawing.Color.Transparent;
			this.lblDays.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDays.Location = new System.Drawing.Point(16, 112);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(222, 24);
			this.lblDays.TabIndex = 3;
			this.lblDays.Text = "Number of days before order is archived";
			this.lblDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 304);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(624, 48);
			this.pnlButtons.TabIndex = 8;
			// 
			// butOK
			// 
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butOK.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOK.Location = new System.Drawing.Point(440, 12);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(534, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// cmbDays
			// 
			this.cmbDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbDays.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbDays.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			uiComboBoxItem1.FormatStyle.Alpha = 0;
			uiComboBoxItem1.Text = "1";
			uiComboBoxItem1.Value = 1;
			uiComboBoxItem2.FormatStyle.Alpha = 0;
			uiComboBoxItem2.Text = "3";
			uiComboBoxItem2.Value = 3;
			uiComboBoxItem3.FormatStyle.Alpha = 0;
			uiComboBoxItem3.Text = "7";
			uiComboBoxItem3.Value = 7;
			uiComboBoxItem4.FormatStyle.Alpha = 0;
			uiComboBoxItem4.Text = "15";
			uiComboBoxItem4.Value = 15;
			uiComboBoxItem5.FormatStyle.Alpha = 0;
			uiComboBoxItem5.Text = "30";
			uiComboBoxItem5.Value = 30;
			this.cmbDays.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
																							 uiComboBoxItem1,
																							 uiComboBoxItem2,
																							 uiComboBoxItem3,
																							 uiComboBoxItem4,
																							 uiComboBoxItem5});
			this.cmbDays.Location = new System.Drawing.Point(248, 112);
			this.cmbDays.Name = "cmbDays";
			this.cmbDays.Size = new System.Drawing.Size(136, 21);
			this.cmbDays.TabIndex = 8;
			this.cmbDays.UseThemes = false;
			this.cmbDays.TextChanged += new System.EventHandler(this.cmbDays_TextChanged);
			this.cmbDays.SelectedValueChanged += new System.EventHandler(this.cmbDays_TextChanged);
			// 
			// OrderSettingsEditorPart
			// 
			this.Controls.Add(this.pnlButtons);
			this.Name = "OpderSettingsPage";
			this.Size = new System.Drawing.Size(624, 352);
			this.Controls.SetChildIndex(this.pnlButtons, 0);
			this.Controls.SetChildIndex(this.tcMain, 0);
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hooked to both TextChanged and SelectedValueChanged of cmbDays, so either event raises
		/// ArchivedPeriodChanged; the null check skips raising it when nothing has subscribed.
		/// </summary>
		private void cmbDays_TextChanged(object sender, System.EventArgs e)
		{
			if(this.ArchivedPeriodChanged!=null)
				this.ArchivedPeriodChanged(this, EventArgs.Empty);
		}

		#region Properties
		public object ArchivedPeriod
		{
			get
			{
				return cmbDays.SelectedValue;
			}
			set
			{
				cmbDays.SelectedValue = value;
			}
		}
		#endregion
	}
}
