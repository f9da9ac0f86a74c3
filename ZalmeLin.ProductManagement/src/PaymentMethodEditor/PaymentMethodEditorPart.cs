/*
 * Edits one payment method inside a tabbed row editor, and lists all payment methods for review.
 * PaymentMethodEditorPart is the view. Its BindControls ties each control, by member name, to a
 * property of PaymentMethodEditorTask. That task reads and writes the PaymentMethod it gets from
 * BeginEditAll in SetUp. The provider combo lists AvailableSecureServiceProviders, and each change
 * of its selection raises SelectedSecureServiceProviderChanged. PaymentMethodsEditorTask shows the
 * catalogue's payment method collection, names PaymentMethodEditorTask as its row editor type and
 * turns off insert and delete.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.GridEX;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.PaymentMethodEditor
{
	public class PaymentMethodEditorPart : ZalmeLin.ProductManagement.BaseRowEditorWithTab
	{
		private System.ComponentModel.Container components = null;
		private Janus.Windows.EditControls.UICheckBox chkActivate;
		protected System.Windows.Forms.Label lblHelp;
		private Janus.Windows.EditControls.UIGroupBox gbPaymentMethods;
		private Janus.Windows.EditControls.UICheckBox chkPayOnline;
		private Janus.Windows.EditControls.UICheckBox chkPayByCheck;
		private Janus.Windows.EditControls.UICheckBox chkPayByCredtCardByPhone;
		protected System.Windows.Forms.Label lblHelp2;
		protected System.Windows.Forms.Label lblHelpNotification;
		protected System.Windows.Forms.Label lblHelpNotification2;
		protected Janus.Windows.GridEX.EditControls.EditBox txtEmail;
		protected System.Windows.Forms.Label lblName;
		protected Janus.Windows.GridEX.EditControls.EditBox txtName;
		protected Janus.Windows.EditControls.UIComboBox cmbSSP;
		protected System.Windows.Forms.Label lblSSP;
		protected Janus.Windows.EditControls.UIButton butConfigureProvider;
		protected Janus.Windows.EditControls.UICheckBox cbxAllowed;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblPayByFaxInfo;
		public event EventHandler SelectedSecureServiceProviderChanged;

		public PaymentMethodEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitTabs();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PaymentMethodEditorPart));
            this.lblSSP = new System.Windows.Forms.Label();
            this.cmbSSP = new Janus.Windows.EditControls.UIComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblHelpNotification2 = new System.Windows.Forms.Label();
            this.lblHelpNotification = new System.Windows.Forms.Label();
            this.txtEmail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chkActivate = new Janus.Windows.EditControls.UICheckBox();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblHelp2 = new System.Windows.Forms.Label();
            this.gbPaymentMethods = new Janus.Windows.EditControls.UIGroupBox();
            this.chkPayByCredtCardByPhone = new Janus.Windows.EditControls.UICheckBox();
            this.chkPayByCheck = new Janus.Windows.EditControls.UICheckBox();
            this.chkPayOnline = new Janus.Windows.EditControls.UICheckBox();
            this.butConfigureProvider = new Janus.Windows.EditControls.UIButton();
            this.cbxAllowed = new Janus.Windows.EditControls.UICheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblPayByFaxInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
            this.tbcControls.SuspendLayout();
            this.tbpCommon.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPaymentMethods)).BeginInit();
            this.gbPaymentMethods.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcControls
            // 
            this.tbcControls.Name = "tbcControls";
            this.tbcControls.PanelFormatStyle.BackColor = System.Drawing.Color.White;
            this.tbcControls.Size = new System.Drawing.Size(584, 426);
            this.tbcControls.TabIndex = 1;
            // 
            // tbpCommon
            // 
            this.tbpCommon.Controls.Add(this.lblInfo);
            this.tbpCommon.Controls.Add(this.cbxAllowed);
            this.tbpCommon.Controls.Add(this.butConfigureProvider);
            this.tbpCommon.Controls.Add(this.lblSSP);
            this.tbpCommon.Controls.Add(this.lblName);
            this.tbpCommon.Controls.Add(this.cmbSSP);
            this.tbpCommon.Controls.Add(this.txtName);
            this.tbpCommon.Controls.Add(this.lblPayByFaxInfo);
            this.tbpCommon.Key = "mainSettings";
            this.tbpCommon.Name = "tbpCommon";
            this.tbpCommon.Size = new System.Drawing.Size(580, 401);
            this.tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
            this.tbpCommon.TabIndex = 0;
            // 
            // pnlControls
            // 
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(584, 426);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            // 
            // lblSSP
            // 
            this.lblSSP.AutoSize = true;
            this.lblSSP.Location = new System.Drawing.Point(16, 82);
            this.lblSSP.Name = "lblSSP";
            this.lblSSP.Size = new System.Drawing.Size(131, 17);
            this.lblSSP.TabIndex = 3;
            this.lblSSP.Text = "Payment Service Provider";
            // 
            // cmbSSP
            // 
            this.cmbSSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSSP.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
            this.cmbSSP.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbSSP.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.cmbSSP.Location = new System.Drawing.Point(184, 79);
            this.cmbSSP.Name = "cmbSSP";
            this.cmbSSP.Size = new System.Drawing.Size(368, 21);
            this.cmbSSP.TabIndex = 4;
            this.cmbSSP.UseThemes = false;
            this.cmbSSP.SelectedValueChanged += new System.EventHandler(this.cmbSSP_SelectedValueChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(16, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(121, 17);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Payment Method Name";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.txtName.Location = new System.Drawing.Point(184, 45);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(368, 21);
            this.txtName.TabIndex = 2;
            this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // lblHelpNotification2
            // 
            this.lblHelpNotification2.AutoSize = true;
            this.lblHelpNotification2.Location = new System.Drawing.Point(24, 32);
            this.lblHelpNotification2.Name = "lblHelpNotification2";
            this.lblHelpNotification2.Size = new System.Drawing.Size(446, 16);
            this.lblHelpNotification2.TabIndex = 10;
            this.lblHelpNotification2.Text = "For specifying more than one email address, separate each address with a semicolo" +
                "n ‘;’.";
            // 
            // lblHelpNotification
            // 
            this.lblHelpNotification.AutoSize = true;
            this.lblHelpNotification.Location = new System.Drawing.Point(24, 16);
            this.lblHelpNotification.Name = "lblHelpNotification";
            this.lblHelpNotification.Size = new System.Drawing.Size(437, 16);
            this.lblHelpNotification.TabIndex = 9;
            this.lblHelpNotification.Text = "Please enter the email address(es) that will be used to notify you of your online" +
                " orders.";
            // 
            // txtEmail
            // 
            this.txtEmail.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtEmail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtEmail.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.txtEmail.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.txtEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.txtEmail.Location = new System.Drawing.Point(24, 80);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(440, 20);
            this.txtEmail.TabIndex = 8;
            this.txtEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // chkActivate
            // 
            this.chkActivate.Location = new System.Drawing.Point(48, 86);
            this.chkActivate.Name = "chkActivate";
            this.chkActivate.Size = new System.Drawing.Size(136, 23);
            this.chkActivate.TabIndex = 0;
            this.chkActivate.Text = "Activate Shopping Cart";
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(16, 16);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(451, 16);
            this.lblHelp.TabIndex = 3;
            this.lblHelp.Text = "If you wish to sell stock items online, please tick “Activate shopping cart” box" +
                ". Please also";
            // 
            // lblHelp2
            // 
            this.lblHelp2.AutoSize = true;
            this.lblHelp2.Location = new System.Drawing.Point(16, 30);
            this.lblHelp2.Name = "lblHelp2";
            this.lblHelp2.Size = new System.Drawing.Size(420, 16);
            this.lblHelp2.TabIndex = 4;
            this.lblHelp2.Text = "indicate methods available to customers to pay for the items they wish to purchas" +
                "e.";
            // 
            // gbPaymentMethods
            // 
            this.gbPaymentMethods.Controls.Add(this.chkPayByCredtCardByPhone);
            this.gbPaymentMethods.Controls.Add(this.chkPayByCheck);
            this.gbPaymentMethods.Controls.Add(this.chkPayOnline);
            this.gbPaymentMethods.Enabled = false;
            this.gbPaymentMethods.Location = new System.Drawing.Point(40, 111);
            this.gbPaymentMethods.Name = "gbPaymentMethods";
            this.gbPaymentMethods.Size = new System.Drawing.Size(304, 132);
            this.gbPaymentMethods.TabIndex = 5;
            this.gbPaymentMethods.Text = "Payment Methods";
            this.gbPaymentMethods.UseThemes = false;
            // 
            // chkPayByCredtCardByPhone
            // 
            this.chkPayByCredtCardByPhone.Location = new System.Drawing.Point(24, 94);
            this.chkPayByCredtCardByPhone.Name = "chkPayByCredtCardByPhone";
            this.chkPayByCredtCardByPhone.Size = new System.Drawing.Size(208, 23);
            this.chkPayByCredtCardByPhone.TabIndex = 3;
            this.chkPayByCredtCardByPhone.Text = "Pay by credit card over the phone";
            // 
            // chkPayByCheck
            // 
            this.chkPayByCheck.Location = new System.Drawing.Point(24, 57);
            this.chkPayByCheck.Name = "chkPayByCheck";
            this.chkPayByCheck.Size = new System.Drawing.Size(264, 23);
            this.chkPayByCheck.TabIndex = 2;
            this.chkPayByCheck.Text = "Pay by cheque or postal order (offline payment)";
            // 
            // chkPayOnline
            // 
            this.chkPayOnline.Location = new System.Drawing.Point(24, 24);
            this.chkPayOnline.Name = "chkPayOnline";
            this.chkPayOnline.Size = new System.Drawing.Size(208, 23);
            this.chkPayOnline.TabIndex = 1;
            this.chkPayOnline.Text = "Pay by credit/debit card online";
            // 
            // butConfigureProvider
            // 
            this.butConfigureProvider.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this.butConfigureProvider.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.butConfigureProvider.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.butConfigureProvider.Location = new System.Drawing.Point(184, 112);
            this.butConfigureProvider.Name = "butConfigureProvider";
            this.butConfigureProvider.ShowFocusRectangle = false;
            this.butConfigureProvider.Size = new System.Drawing.Size(152, 24);
            this.butConfigureProvider.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.butConfigureProvider.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.butConfigureProvider.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.butConfigureProvider.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.butConfigureProvider.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.butConfigureProvider.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.butConfigureProvider.TabIndex = 5;
            this.butConfigureProvider.Text = "Configure Provider...";
            this.butConfigureProvider.UseThemes = false;
            // 
            // cbxAllowed
            // 
            this.cbxAllowed.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.cbxAllowed.IndeterminatedValue = 2;
            this.cbxAllowed.Location = new System.Drawing.Point(184, 16);
            this.cbxAllowed.Name = "cbxAllowed";
            this.cbxAllowed.Size = new System.Drawing.Size(368, 23);
            this.cbxAllowed.TabIndex = 0;
            this.cbxAllowed.Text = "Enable this payment method for website";
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Location = new System.Drawing.Point(16, 152);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(516, 40);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "If you would like to take payments online, we recommend you set-up an account wit" +
                "h a Secure Payment Provider early, as the process can take some time.  For more " +
                "information on setting up an account with a secure service provider, please go " +
                "to Help.";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPayByFaxInfo
            // 
            this.lblPayByFaxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayByFaxInfo.Location = new System.Drawing.Point(16, 80);
            this.lblPayByFaxInfo.Name = "lblPayByFaxInfo";
            this.lblPayByFaxInfo.Size = new System.Drawing.Size(516, 40);
            this.lblPayByFaxInfo.TabIndex = 6;
            this.lblPayByFaxInfo.Text = "If you include the option for customer’s to pay by fax, we strongly recommend you" +
                " include instructions for the user regarding what information you will require," +
                " such as: credit card number, expiry date, security code etc.";
            this.lblPayByFaxInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PaymentMethodEditorPart
            // 
            this.Name = "PaymentMethodEditorPart";
            this.Size = new System.Drawing.Size(584, 504);
            ((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
            this.tbcControls.ResumeLayout(false);
            this.tbpCommon.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbPaymentMethods)).EndInit();
            this.gbPaymentMethods.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			
			// The designer starts this box Indeterminate. Once bound, the task's CheckState
			// supplies only Checked or Unchecked.
			BindMember(this.cbxAllowed, "CheckState", "CheckState");
			BindMember(this.txtName, "Text", "Name");
			// Strict methods keep their name, because Changeable is the negation of Strict.
			BindMember(this.txtName, "Enabled", "Changeable");

			// The provider combo, its label, the info text and the configure button show only for
			// online methods. The fax note shows only for pay-by-fax methods.
			BindMember(this.cmbSSP, "Visible", "Online");
			BindMember(this.lblSSP, "Visible", "Online");
			BindMember(this.lblInfo, "Visible", "Online");
			BindMember(this.lblPayByFaxInfo, "Visible", "IsPayByFax");
			BindMember(this.butConfigureProvider, "Visible", "Online");
			// Binds the button's Click to the task's ConfigureProvider method by name.
			BindMember(this.butConfigureProvider, "Click", "ConfigureProvider");

			// Binds this part's own properties to task properties of the same names. The task
			// offers only a getter for the provider list.
			BindMember(this, "AvailableSecureServiceProviders");
			BindMember(this, "SelectedSecureServiceProvider");
		}

		#region SelectedSecureServiceProvider property
		/// <summary>
		/// The getter reads the items back out of the combo, and the setter adds the given array to
		/// it through WinUtils.
		/// </summary>
		public object[] AvailableSecureServiceProviders
		{ 
			get { return WinUtils.GetObjectsFromCombobox(this.cmbSSP); }
			set { WinUtils.AddObjectsToCombobox(this.cmbSSP, value); }
		}

		public object SelectedSecureServiceProvider
		{
			get { return this.cmbSSP.SelectedValue; }
			set { this.cmbSSP.SelectedValue = value; }
		}

		/// <summary>
		/// Called from cmbSSP_SelectedValueChanged. It does nothing when no handler is attached.
		/// </summary>
		public void OnSelectedSecureServiceProviderChanged()
		{ 	
			if ( this.SelectedSecureServiceProviderChanged != null )
				this.SelectedSecureServiceProviderChanged(this, EventArgs.Empty);
		}
		#endregion

		private void cmbSSP_SelectedValueChanged(object sender, EventArgs e)
		{ this.OnSelectedSecureServiceProviderChanged();	}
	}

	/// <summary>
	/// Supplies the members that BindControls binds by name, passing each through to the
	/// PaymentMethod being edited.
	/// </summary>
	public class PaymentMethodEditorTask : ZalmeLin.ProductManagement.BaseRowBridge
	{
		private PaymentMethod paymentMethod = null;

		protected override void SetUp()
		{
			base.SetUp();
			// Every property below reads paymentMethod, so SetUp has to run before any of them is
			// used; until then the field is null.
			this.paymentMethod = (PaymentMethod)this.ObjectEditor.BeginEditAll();
		}

		protected PaymentMethod PaymentMethod
		{ get { return this.paymentMethod; } }

		public int Id
		{
			get { return this.PaymentMethod.Id; }
			set { this.PaymentMethod.Id = value; }
		}

		public string Name
		{
			get { return this.PaymentMethod.Name; }
			set { this.PaymentMethod.Name = value; }
		}

		public string Description
		{
			get { return this.PaymentMethod.Description; }
			set { this.PaymentMethod.Description = value; }
		}

		public bool Strict
		{
			get { return this.PaymentMethod.Strict; }
			set { this.PaymentMethod.Strict = value; }
		}

		public bool Allowed
		{
			get { return this.PaymentMethod.Allowed; }
			set { this.PaymentMethod.Allowed = value; }
		}

		/// <summary>
		/// Folds Allowed into a two-state value. Allowed true gives Checked. Writing Checked sets
		/// Allowed true, and writing Unchecked or Indeterminate sets it false.
		/// </summary>
		public CheckState CheckState
		{
			get
			{ 
				if(!this.Allowed)
					return CheckState.Unchecked;
				else
					return CheckState.Checked;
			}
			set
			{ 
				this.Allowed = CheckState.Checked == value ;
			}
		}

		public bool Changeable
		{ get { return !this.Strict; } }

		public object[] AvailableSecureServiceProviders
		{ get { return this.PaymentMethod.AvailableSecureServiceProvider; } }

		public object SelectedSecureServiceProvider
		{
			get { return this.PaymentMethod.SSP; } 
			// Any non-null value that is not a SecureServiceProvider throws InvalidCastException
			// here.
			set { this.PaymentMethod.SSP = (SecureServiceProvider)value; }
		}

		public bool Online
		{ get { return this.PaymentMethod.Online; } }

		public bool IsPayByFax
		{ get { return this.PaymentMethod.IsPayByFax; } }

		/// <summary>
		/// Expects a provider to be selected. It builds the provider's configuration entity,
		/// passing false. It creates that entity's EditorTaskType through Activator, which needs a
		/// public parameterless constructor. It runs the editor modally as a child task, and saves
		/// the provider only when the editor returns OK.
		/// </summary>
		public void ConfigureProvider()
		{
			SecureServiceProvider ssp = (SecureServiceProvider)this.SelectedSecureServiceProvider;
            Type editorType = ssp.CreateteConfigurationEntity(false).EditorTaskType;
			ZalmeLin.Framework.EditFlow.ITask configEditor = (ZalmeLin.Framework.EditFlow.ITask)System.Activator.CreateInstance(editorType);
			if (configEditor.StartModal(this.CreateChildTaskContext(configEditor, ssp)) == TaskResult.OK)
			{
				ssp.Save();
			}
		}
	}

	public class PaymentMethodsEditorTask : ZalmeLin.ProductManagement.BaseCollectionBridge
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registers with the given container so the container disposes this task along with its
		/// other components.
		/// </summary>
		public PaymentMethodsEditorTask(System.ComponentModel.Container container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public PaymentMethodsEditorTask()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.TaskTitle = "Review Payment Methods";
		}
		#endregion

		protected override ZalmeLin.Framework.AbstractDbObjectEntity Collection { get { return this.PaymentMethods; } }
		/// <summary>
		/// Reads Catalogue.ActiveInstance on every access, so the collection follows whichever
		/// catalogue is active at that moment.
		/// </summary>
		protected PaymentMethodCollection PaymentMethods { get { return Catalogue.ActiveInstance.AllPaymentMethods; } }

		protected override Type RowEditorTaskType { get { return typeof(PaymentMethodEditorTask); } }
		/// <summary>
		/// Insert and delete are refused and their links hidden, so the user can edit only the
		/// existing payment methods.
		/// </summary>
		public override bool IsInsertOperationAllowed { get { return false; } }
		public override bool IsDeleteOperationAllowed { get { return false;  } }
		public override bool IsInsertLinkVisible { get { return false; } }
		public override bool IsDeleteLinkVisible { get { return false; } }

	}
}
