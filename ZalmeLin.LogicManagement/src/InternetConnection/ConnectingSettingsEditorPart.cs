/*
 * Builds and binds a tabbed editor for Internet connection settings: proxy server details, dial-up
 * use and FTP passive mode. The constructor builds the controls first, then calls InitMainTab.
 * BindControls links each control to a named settings property. The Ftp tab is added only when
 * Features.HashInheritedFtpSettingsDialog is false. Two CheckedChanged handlers enable or disable
 * the dependent fields as their checkboxes change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow;
using Janus.Windows.UI.Dock;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework;
using static ZalmeLin.Framework.FeatureSet;

namespace ZalmeLin.LogicManagement.InternetConnection{
	/// <summary>
	/// Summary description for ConnectingSettingsEitorPart.
	/// </summary>
	public class ConnectingSettingsEditorPart : TabbedEditorPart
	{
		/// <summary>
		/// Docked at the bottom, holding Done and Cancel, which report OK or Cancel through their
		/// DialogResult values.
		/// </summary>
		private System.Windows.Forms.Panel pnlButtons;
		#region Design (COM-Designer ;))

			protected Janus.Windows.EditControls.UIButton butOK;
			protected System.Windows.Forms.Label lblIntro;
			private Janus.Windows.EditControls.UIGroupBox gbProxy;
			protected System.Windows.Forms.Label lblPass;
			protected System.Windows.Forms.Label lblUseName;
			protected System.Windows.Forms.Label label1;
			protected System.Windows.Forms.Label lblName;
			private Janus.Windows.GridEX.EditControls.EditBox txtAddress;
			private Janus.Windows.GridEX.EditControls.EditBox txtUserName;
			private Janus.Windows.GridEX.EditControls.EditBox txtPass;
			private System.Windows.Forms.Panel pnlBack;
			private System.Windows.Forms.Panel pnlBackDial;
			/// <summary>
			/// Sorted drop-down list, so a connection can only be picked from the items that
			/// BindControls supplies.
			/// </summary>
			protected Janus.Windows.EditControls.UIComboBox cmbDialCon;
			protected System.Windows.Forms.Label lblDialNames;
			protected Janus.Windows.EditControls.UIButton butCancel;
			
			#region Designer generated code
			/// <summary> 
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;
			private System.Windows.Forms.Panel panel1;
			protected Janus.Windows.EditControls.UICheckBox chUseDial;
			protected System.Windows.Forms.Label label2;
			/// <summary>
			/// Bound to ProxyPort through Value, not Text; it starts at 0.
			/// </summary>
			protected Janus.Windows.GridEX.EditControls.NumericEditBox numPort;
			private Janus.Windows.UI.Tab.UITabPage tabProxy;
			private System.Windows.Forms.Panel panel2;
			private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
			protected Janus.Windows.EditControls.UICheckBox chxUseProxy;
			protected System.Windows.Forms.Label label7;
			protected System.Windows.Forms.Label label3;
			protected System.Windows.Forms.Label label4;
			protected System.Windows.Forms.Label label5;
			protected System.Windows.Forms.Label label6;
			private Janus.Windows.EditControls.UIGroupBox gbDialGroup;
			protected Janus.Windows.EditControls.UICheckBox chHangUp;
			private Janus.Windows.UI.Tab.UITabPage tabFtp;
			/// <summary>
			/// Lives on tabFtp; its binding is set up even when the feature flag leaves that tab
			/// out.
			/// </summary>
			protected Janus.Windows.EditControls.UICheckBox cbFtpPassive;
			
			#region base members
				/// <summary>
				/// Disposes the designer container only when disposing is true, then always defers
				/// to the base class.
				/// </summary>
				protected override void Dispose( bool disposing )
				{
					if( disposing )
					{
						if(components != null)
						{
							components.Dispose();
						}
					}
					base.Dispose( disposing );
				}
			#endregion base members

			/// <summary>
			/// Layout is suspended on every container before setup and resumed in the same order
			/// afterwards, so controls are not laid out repeatedly while being added.
			/// </summary>
			private void InitializeComponent()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectingSettingsEditorPart));
				this.pnlButtons = new System.Windows.Forms.Panel();
				this.butOK = new Janus.Windows.EditControls.UIButton();
				this.butCancel = new Janus.Windows.EditControls.UIButton();
				this.pnlBack = new System.Windows.Forms.Panel();
				this.gbProxy = new Janus.Windows.EditControls.UIGroupBox();
				this.lblPass = new System.Windows.Forms.Label();
				this.lblUseName = new System.Windows.Forms.Label();
				this.label1 = new System.Windows.Forms.Label();
				this.lblName = new System.Windows.Forms.Label();
				this.lblIntro = new System.Windows.Forms.Label();
				this.pnlBackDial = new System.Windows.Forms.Panel();
				this.lblDialNames = new System.Windows.Forms.Label();
				this.panel1 = new System.Windows.Forms.Panel();
				this.gbDialGroup = new Janus.Windows.EditControls.UIGroupBox();
				this.label2 = new System.Windows.Forms.Label();
				this.chHangUp = new Janus.Windows.EditControls.UICheckBox();
				this.cmbDialCon = new Janus.Windows.EditControls.UIComboBox();
				this.chUseDial = new Janus.Windows.EditControls.UICheckBox();
				this.tabProxy = new Janus.Windows.UI.Tab.UITabPage();
				this.panel2 = new System.Windows.Forms.Panel();
				this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
				this.txtPass = new Janus.Windows.GridEX.EditControls.EditBox();
				this.label3 = new System.Windows.Forms.Label();
				this.txtUserName = new Janus.Windows.GridEX.EditControls.EditBox();
				this.label4 = new System.Windows.Forms.Label();
				this.numPort = new Janus.Windows.GridEX.EditControls.NumericEditBox();
				this.label5 = new System.Windows.Forms.Label();
				this.txtAddress = new Janus.Windows.GridEX.EditControls.EditBox();
				this.label6 = new System.Windows.Forms.Label();
				this.chxUseProxy = new Janus.Windows.EditControls.UICheckBox();
				this.label7 = new System.Windows.Forms.Label();
				this.tabFtp = new Janus.Windows.UI.Tab.UITabPage();
				this.cbFtpPassive = new Janus.Windows.EditControls.UICheckBox();
				((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
				this.tcMain.SuspendLayout();
				this.tpCommon.SuspendLayout();
				this.pnlButtons.SuspendLayout();
				this.pnlBack.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.gbProxy)).BeginInit();
				this.gbProxy.SuspendLayout();
				this.panel1.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.gbDialGroup)).BeginInit();
				this.gbDialGroup.SuspendLayout();
				this.tabProxy.SuspendLayout();
				this.panel2.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
				this.uiGroupBox2.SuspendLayout();
				this.tabFtp.SuspendLayout();
				this.SuspendLayout();
				// 
				// tcMain
				// 
				this.tcMain.Controls.Add(this.tabProxy);
				this.tcMain.Controls.Add(this.tabFtp);
				this.tcMain.Name = "tcMain";
				this.tcMain.Size = new System.Drawing.Size(460, 328);
				if (!Features.HashInheritedFtpSettingsDialog)
				{
					this.tcMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
							this.tabProxy,
							this.tabFtp});
				}
				else
				{
					this.tcMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
							this.tabProxy});
				}
				this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
				this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Fill;
				this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
				this.tcMain.Controls.SetChildIndex(this.tabFtp, 0);
				this.tcMain.Controls.SetChildIndex(this.tabProxy, 0);
				this.tcMain.Controls.SetChildIndex(this.tpCommon, 0);
				// 
				// tpCommon
				// 
				this.tpCommon.Controls.Add(this.panel1);
				this.tpCommon.Location = new System.Drawing.Point(1, 22);
				this.tpCommon.Name = "tpCommon";
				this.tpCommon.Size = new System.Drawing.Size(456, 303);
				this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
				this.tpCommon.Text = "Dial-up / Broadband";
				// 
				// pnlButtons
				// 
				this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(222, 230, 239);
				this.pnlButtons.Controls.Add(this.butOK);
				this.pnlButtons.Controls.Add(this.butCancel);
				this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.pnlButtons.Location = new System.Drawing.Point(0, 328);
				this.pnlButtons.Name = "pnlButtons";
				this.pnlButtons.Size = new System.Drawing.Size(460, 48);
				this.pnlButtons.TabIndex = 7;
				// 
				// butOK
				// 
				this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.butOK.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
				this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
				this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
				this.butOK.Location = new System.Drawing.Point(276, 12);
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
				this.butCancel.Location = new System.Drawing.Point(370, 12);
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
				// pnlBack
				// 
				this.pnlBack.Controls.Add(this.gbProxy);
				this.pnlBack.Controls.Add(this.lblIntro);
				this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
				this.pnlBack.Location = new System.Drawing.Point(0, 0);
				this.pnlBack.Name = "pnlBack";
				this.pnlBack.Size = new System.Drawing.Size(456, 303);
				this.pnlBack.TabIndex = 36;
				// 
				// gbProxy
				// 
				this.gbProxy.BackColor = System.Drawing.Color.Transparent;
				this.gbProxy.Controls.Add(this.lblPass);
				this.gbProxy.Controls.Add(this.lblUseName);
				this.gbProxy.Controls.Add(this.label1);
				this.gbProxy.Controls.Add(this.lblName);
				this.gbProxy.Location = new System.Drawing.Point(16, 128);
				this.gbProxy.Name = "gbProxy";
				this.gbProxy.Size = new System.Drawing.Size(424, 160);
				this.gbProxy.TabIndex = 34;
				this.gbProxy.Text = "Proxy Settings";
				this.gbProxy.VisualStyle = PanelVisualStyle.Office2003;
				// 
				// lblPass
				// 
				this.lblPass.AutoSize = true;
				this.lblPass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblPass.Location = new System.Drawing.Point(16, 122);
				this.lblPass.Name = "lblPass";
				this.lblPass.Size = new System.Drawing.Size(60, 16);
				this.lblPass.TabIndex = 37;
				this.lblPass.Text = "Password: ";
				// 
				// lblUseName
				// 
				this.lblUseName.AutoSize = true;
				this.lblUseName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblUseName.Location = new System.Drawing.Point(16, 90);
				this.lblUseName.Name = "lblUseName";
				this.lblUseName.Size = new System.Drawing.Size(67, 16);
				this.lblUseName.TabIndex = 35;
				this.lblUseName.Text = "User Name: ";
				// 
				// label1
				// 
				this.label1.AutoSize = true;
				this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label1.Location = new System.Drawing.Point(16, 58);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(31, 16);
				this.label1.TabIndex = 33;
				this.label1.Text = "Port: ";
				// 
				// lblName
				// 
				this.lblName.AutoSize = true;
				this.lblName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblName.Location = new System.Drawing.Point(16, 26);
				this.lblName.Name = "lblName";
				this.lblName.Size = new System.Drawing.Size(44, 16);
				this.lblName.TabIndex = 31;
				this.lblName.Text = "Server: ";
				// 
				// lblIntro
				// 
				this.lblIntro.BackColor = System.Drawing.Color.Transparent;
				this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
				this.lblIntro.Location = new System.Drawing.Point(16, 16);
				this.lblIntro.Name = "lblIntro";
				this.lblIntro.Size = new System.Drawing.Size(424, 64);
				this.lblIntro.TabIndex = 35;
				this.lblIntro.Text = "Important! You may use a proxy server to connect to the Internet - if you haven’t" +
					" heard of a proxy server, then the chances are you don’t.  If you do use a prox" +
					"y server you must enter the details here or you may encounter problems when reg" +
					"istering or publishing your website.";
				// 
				// pnlBackDial
				// 
				this.pnlBackDial.Dock = System.Windows.Forms.DockStyle.Fill;
				this.pnlBackDial.Location = new System.Drawing.Point(0, 0);
				this.pnlBackDial.Name = "pnlBackDial";
				this.pnlBackDial.Size = new System.Drawing.Size(456, 303);
				this.pnlBackDial.TabIndex = 0;
				// 
				// lblDialNames
				// 
				this.lblDialNames.AutoSize = true;
				this.lblDialNames.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblDialNames.Location = new System.Drawing.Point(16, 74);
				this.lblDialNames.Name = "lblDialNames";
				this.lblDialNames.Size = new System.Drawing.Size(106, 16);
				this.lblDialNames.TabIndex = 37;
				this.lblDialNames.Text = "Current connection: ";
				// 
				// panel1
				// 
				this.panel1.Controls.Add(this.gbDialGroup);
				this.panel1.Controls.Add(this.chUseDial);
				this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.panel1.Location = new System.Drawing.Point(0, 0);
				this.panel1.Name = "panel1";
				this.panel1.Size = new System.Drawing.Size(456, 303);
				this.panel1.TabIndex = 0;
				// 
				// gbDialGroup
				// 
				this.gbDialGroup.BackColor = System.Drawing.Color.Transparent;
				this.gbDialGroup.Controls.Add(this.label2);
				this.gbDialGroup.Controls.Add(this.chHangUp);
				this.gbDialGroup.Controls.Add(this.cmbDialCon);
				this.gbDialGroup.Location = new System.Drawing.Point(16, 56);
				this.gbDialGroup.Name = "gbDialGroup";
				this.gbDialGroup.Size = new System.Drawing.Size(424, 128);
				this.gbDialGroup.TabIndex = 0;
				this.gbDialGroup.Text = "Dial-up Settings";
				this.gbDialGroup.VisualStyle = PanelVisualStyle.Office2003;
				// 
				// label2
				// 
				this.label2.AutoSize = true;
				this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label2.Location = new System.Drawing.Point(16, 34);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(60, 17);
				this.label2.TabIndex = 0;
				this.label2.Text = "Connection";
				// 
				// chHangUp
				// 
				this.chHangUp.Checked = true;
				this.chHangUp.CheckState = System.Windows.Forms.CheckState.Checked;
				this.chHangUp.Location = new System.Drawing.Point(110, 72);
				this.chHangUp.Name = "chHangUp";
				this.chHangUp.Size = new System.Drawing.Size(270, 32);
				this.chHangUp.TabIndex = 2;
				this.chHangUp.Text = "Disconnect automatically after publish/download is complete";
				// 
				// cmbDialCon
				// 
				this.cmbDialCon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
					| System.Windows.Forms.AnchorStyles.Left)));
				this.cmbDialCon.BorderStyle = Janus.Windows.UI.BorderStyle.FixedSingle;
				this.cmbDialCon.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
				this.cmbDialCon.DropListFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
				this.cmbDialCon.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
				this.cmbDialCon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
				this.cmbDialCon.Location = new System.Drawing.Point(110, 32);
				this.cmbDialCon.Name = "cmbDialCon";
				this.cmbDialCon.Size = new System.Drawing.Size(272, 21);
				this.cmbDialCon.Sorted = true;
				this.cmbDialCon.TabIndex = 1;
				this.cmbDialCon.UseThemes = false;
				// 
				// chUseDial
				// 
				this.chUseDial.BackColor = System.Drawing.Color.Transparent;
				this.chUseDial.Location = new System.Drawing.Point(16, 16);
				this.chUseDial.Name = "chUseDial";
				this.chUseDial.Size = new System.Drawing.Size(424, 23);
				this.chUseDial.TabIndex = 0;
				this.chUseDial.Text = "Automatically connect to the Internet";
				this.chUseDial.CheckedChanged += new System.EventHandler(this.chUseDial_CheckedChanged);
				// 
				// tabProxy
				// 
				this.tabProxy.Controls.Add(this.panel2);
				this.tabProxy.Location = new System.Drawing.Point(1, 22);
				this.tabProxy.Name = "tabProxy";
				this.tabProxy.Size = new System.Drawing.Size(456, 303);
				this.tabProxy.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabProxy.StateStyles.SelectedFormatStyle.BackgroundImage")));
				this.tabProxy.TabIndex = 1;
				this.tabProxy.Text = "Proxy Settings";
				// 
				// panel2
				// 
				this.panel2.Controls.Add(this.uiGroupBox2);
				this.panel2.Controls.Add(this.chxUseProxy);
				this.panel2.Controls.Add(this.label7);
				this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
				this.panel2.Location = new System.Drawing.Point(0, 0);
				this.panel2.Name = "panel2";
				this.panel2.Size = new System.Drawing.Size(456, 303);
				this.panel2.TabIndex = 38;
				// 
				// uiGroupBox2
				// 
				this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
				this.uiGroupBox2.Controls.Add(this.txtPass);
				this.uiGroupBox2.Controls.Add(this.label3);
				this.uiGroupBox2.Controls.Add(this.txtUserName);
				this.uiGroupBox2.Controls.Add(this.label4);
				this.uiGroupBox2.Controls.Add(this.numPort);
				this.uiGroupBox2.Controls.Add(this.label5);
				this.uiGroupBox2.Controls.Add(this.txtAddress);
				this.uiGroupBox2.Controls.Add(this.label6);
				this.uiGroupBox2.Location = new System.Drawing.Point(16, 128);
				this.uiGroupBox2.Name = "uiGroupBox2";
				this.uiGroupBox2.Size = new System.Drawing.Size(424, 160);
				this.uiGroupBox2.TabIndex = 2;
				this.uiGroupBox2.Text = "Proxy Settings";
				this.uiGroupBox2.VisualStyle = PanelVisualStyle.Office2003;
				// 
				// txtPass
				// 
				this.txtPass.AutoScrollMargin = new System.Drawing.Size(0, 0);
				this.txtPass.AutoScrollMinSize = new System.Drawing.Size(0, 0);
				this.txtPass.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
				this.txtPass.Location = new System.Drawing.Point(96, 120);
				this.txtPass.Name = "txtPass";
				this.txtPass.Size = new System.Drawing.Size(312, 21);
				this.txtPass.TabIndex = 7;
				this.txtPass.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
				// 
				// label3
				// 
				this.label3.AutoSize = true;
				this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label3.Location = new System.Drawing.Point(16, 122);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(51, 17);
				this.label3.TabIndex = 6;
				this.label3.Text = "Password";
				// 
				// txtUserName
				// 
				this.txtUserName.AutoScrollMargin = new System.Drawing.Size(0, 0);
				this.txtUserName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
				this.txtUserName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
				this.txtUserName.Location = new System.Drawing.Point(96, 88);
				this.txtUserName.Name = "txtUserName";
				this.txtUserName.Size = new System.Drawing.Size(312, 21);
				this.txtUserName.TabIndex = 5;
				this.txtUserName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
				// 
				// label4
				// 
				this.label4.AutoSize = true;
				this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label4.Location = new System.Drawing.Point(16, 90);
				this.label4.Name = "label4";
				this.label4.Size = new System.Drawing.Size(59, 17);
				this.label4.TabIndex = 4;
				this.label4.Text = "User Name";
				// 
				// numPort
				// 
				this.numPort.AutoScrollMargin = new System.Drawing.Size(0, 0);
				this.numPort.AutoScrollMinSize = new System.Drawing.Size(0, 0);
				this.numPort.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
				this.numPort.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
				this.numPort.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Default;
				this.numPort.Location = new System.Drawing.Point(96, 56);
				this.numPort.MaxLength = 3276799;
				this.numPort.Name = "numPort";
				this.numPort.Size = new System.Drawing.Size(312, 21);
				this.numPort.TabIndex = 3;
				this.numPort.Text = "0";
				this.numPort.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
				this.numPort.Value = 0;
				this.numPort.ValueType = Janus.Windows.GridEX.NumericEditValueType.Scale;
				// 
				// label5
				// 
				this.label5.AutoSize = true;
				this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label5.Location = new System.Drawing.Point(16, 58);
				this.label5.Name = "label5";
				this.label5.Size = new System.Drawing.Size(24, 17);
				this.label5.TabIndex = 2;
				this.label5.Text = "Port";
				// 
				// txtAddress
				// 
				this.txtAddress.AutoScrollMargin = new System.Drawing.Size(0, 0);
				this.txtAddress.AutoScrollMinSize = new System.Drawing.Size(0, 0);
				this.txtAddress.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
				this.txtAddress.Location = new System.Drawing.Point(96, 24);
				this.txtAddress.Name = "txtAddress";
				this.txtAddress.Size = new System.Drawing.Size(312, 21);
				this.txtAddress.TabIndex = 1;
				this.txtAddress.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
				// 
				// label6
				// 
				this.label6.AutoSize = true;
				this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.label6.Location = new System.Drawing.Point(16, 26);
				this.label6.Name = "label6";
				this.label6.Size = new System.Drawing.Size(36, 17);
				this.label6.TabIndex = 0;
				this.label6.Text = "Server";
				// 
				// chxUseProxy
				// 
				this.chxUseProxy.BackColor = System.Drawing.Color.Transparent;
				this.chxUseProxy.Checked = true;
				this.chxUseProxy.CheckState = System.Windows.Forms.CheckState.Checked;
				this.chxUseProxy.Location = new System.Drawing.Point(16, 100);
				this.chxUseProxy.Name = "chxUseProxy";
				this.chxUseProxy.Size = new System.Drawing.Size(424, 23);
				this.chxUseProxy.TabIndex = 1;
				this.chxUseProxy.Text = "Use Proxy Server";
				this.chxUseProxy.CheckedChanged += new System.EventHandler(this.chxUseProxy_CheckedChanged);
				// 
				// label7
				// 
				this.label7.BackColor = System.Drawing.Color.Transparent;
				this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
				this.label7.Location = new System.Drawing.Point(16, 16);
				this.label7.Name = "label7";
				this.label7.Size = new System.Drawing.Size(424, 64);
				this.label7.TabIndex = 0;
				this.label7.Text = "Important! You may use a proxy server to connect to the Internet - if you haven’t" +
					" heard of a proxy server, then the chances are you don’t.  If you do use a prox" +
					"y server you must enter the details here or you may encounter problems when reg" +
					"istering or publishing your website.";
				// 
				// tabFtp
				// 
				this.tabFtp.Controls.Add(this.cbFtpPassive);
				this.tabFtp.Location = new System.Drawing.Point(1, 22);
				this.tabFtp.Name = "tabFtp";
				this.tabFtp.Size = new System.Drawing.Size(456, 303);
				this.tabFtp.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabFtp.StateStyles.SelectedFormatStyle.BackgroundImage")));
				this.tabFtp.TabIndex = 0;
				this.tabFtp.Text = "Ftp";
				// 
				// cbFtpPassive
				// 
				this.cbFtpPassive.BackColor = System.Drawing.Color.Transparent;
				this.cbFtpPassive.Location = new System.Drawing.Point(16, 16);
				this.cbFtpPassive.Name = "cbFtpPassive";
				this.cbFtpPassive.Size = new System.Drawing.Size(424, 23);
				this.cbFtpPassive.TabIndex = 4;
				this.cbFtpPassive.Text = "Use  passive  mode  for  website  publishing";
				// 
				// ConnectingSettingsEditorPart
				// 
				this.BackColor = System.Drawing.Color.White;
				this.Controls.Add(this.pnlButtons);
				this.Name = "ConnectingSettingsEditorPart";
				this.Size = new System.Drawing.Size(460, 376);
				this.Controls.SetChildIndex(this.pnlButtons, 0);
				this.Controls.SetChildIndex(this.tcMain, 0);
				((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
				this.tcMain.ResumeLayout(false);
				this.tpCommon.ResumeLayout(false);
				this.pnlButtons.ResumeLayout(false);
				this.pnlBack.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.gbProxy)).EndInit();
				this.gbProxy.ResumeLayout(false);
				this.panel1.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.gbDialGroup)).EndInit();
				this.gbDialGroup.ResumeLayout(false);
				this.tabProxy.ResumeLayout(false);
				this.panel2.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
				this.uiGroupBox2.ResumeLayout(false);
				this.tabFtp.ResumeLayout(false);
				this.ResumeLayout(false);

			}
			#endregion

		#endregion Design



		#region banding Controls with properties

		/// <summary>
		/// Bind Properties to GUI-Controls
		/// </summary>
		protected override void BindControls()
		{
			// Parent-Beziehung
			base.BindControls ();

			// Create Bindings
			BindMember( chxUseProxy, "Checked", "UseProxy" );
			BindMember( txtAddress, "Text", "ProxyServer" );
			BindMember( numPort, "Value", "ProxyPort" );
			BindMember( txtUserName, "Text", "ProxyUserName" );
			BindMember( txtPass, "Text", "ProxyPassword" );

			BindMember( chUseDial, "Checked", "UseDialUp" );
			BindMember( chHangUp, "Checked", "HangUpAfterTransfer" );
			// Fills the combo's items from AvailableConnections, converted by
			// availableConnectionsFormatter.
			BindListProperty( cmbDialCon, "Items", "AvailableConnections", availableConnectionsFormatter );
			BindMember( cmbDialCon, "SelectedValue", "ConnectionName" );

			// The group's enabled state is also set by chUseDial_CheckedChanged, so both paths
			// keep it in step with UseDialUp.
			BindMember( gbDialGroup, "Enabled", "UseDialUp" );

			BindMember( cbFtpPassive, "Checked", "FtpPassiveMode" );
		}

		/// <summary>
		/// Enable/disable depents on UseProxy-checkbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chxUseProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			// The chained assignment gives all four proxy fields the checkbox state, so unchecking
			// disables every one of them.
			txtAddress.Enabled =
				numPort.Enabled =
				txtUserName.Enabled =
				txtPass.Enabled = chxUseProxy.Checked;
		}

		/// <summary>
		/// Enable/Disable all depending to UseDialUp-CheckBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chUseDial_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors the binding on gbDialGroup for changes made directly in the checkbox.
			gbDialGroup.Enabled = chUseDial.Checked;
		}

		/// <summary>
		/// Field initializers run before the constructor body, so this formatter already exists
		/// when InitializeComponent and InitMainTab run.
		/// </summary>
		private IItemsCollectionFormatter availableConnectionsFormatter = new ObjectToUiComboBoxItemFormatter( new ControlRender(), true );
		#endregion banding Controls with properties

		#region Public methods

		/// <summary>
		/// Creates new Part.
		/// </summary>
		public ConnectingSettingsEditorPart()
		{
			InitializeComponent();
			// Must follow InitializeComponent so that the tab control and its pages already exist.
			InitMainTab();
		}

		#endregion Public methods

	}
}
