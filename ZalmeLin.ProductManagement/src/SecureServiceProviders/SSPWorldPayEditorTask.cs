using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	/// <summary>
	/// Summary description for SSPWorldPayEditorTask.
	/// </summary>
	public class SSPWorldPayEditorTask : SspEditorTask
	{
		#region Constructors and destructors

		/// <summary>
		/// 	Initializes a new instance of the <see cref="SSPWorldPayEditorTask" /> class.
		/// </summary>
		/// <param name="container">
		/// 	The container.
		/// </param>
		public SSPWorldPayEditorTask( Container container )
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add( this );
			InitializeComponent();
		}

		/// <summary>
		/// 	Initializes a new instance of the <see cref="SSPWorldPayEditorTask" /> class.
		/// </summary>
		public SSPWorldPayEditorTask()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}

		/// <summary>
		/// 	Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// 	<code>true</code> if managed resources should be disposed; otherwise, <code>false</code>.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != components )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// 	Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 	Required method for Designer support - do not modify
		/// 	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TaskTitle = "Configure Secure Service Provider";
		}
		#endregion

		#region Data binding

		#region Properties

		/// <summary>
		/// 	Gets the SSP WorldPay entity.
		/// </summary>
		/// <value>
		/// 	The SSP WorldPay entity.
		/// </value>
		protected SSPWorldPayEntity SSPWorldPayEntity
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (SSPWorldPayEntity) ConfigurationEntity;
			}
		}
		/// <summary>
		/// 	Gets or sets a value indicating whether [pre authorization enabled].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [pre authorization enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool PreAuthorizationEnabled
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return SSPWorldPayEntity.PreAuthorizationEnabled;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				if ( SSPWorldPayEntity.PreAuthorizationEnabled != value )
				{
					SSPWorldPayEntity.PreAuthorizationEnabled = value;
					if ( null != preAuthorizationEnabledChanged )
					{
						preAuthorizationEnabledChanged( this, EventArgs.Empty );
					}
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the pre authorization account id.
		/// </summary>
		/// <value>
		/// 	The pre authorization account id.
		/// </value>
		public string PreAuthorizationAccountId
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return SSPWorldPayEntity.PreAuthorizationAccountId;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				SSPWorldPayEntity.PreAuthorizationAccountId = value;
			}
		}

		/// <summary>
		/// 	Gets or sets the merchant id.
		/// </summary>
		/// <value>
		/// 	The merchant id.
		/// </value>
		public string MerchantId
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return SSPWorldPayEntity.MerchantId;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				SSPWorldPayEntity.MerchantId = value;
			}
		}

		/// <summary>
		/// 	Gets or sets the test mode.
		/// </summary>
		/// <value>
		/// 	The test mode.
		/// </value>
		public string TestMode
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return SSPWorldPayEntity.TestMode;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				SSPWorldPayEntity.TestMode = value;
			}
		}

		/// <summary>
		/// 	Gets or sets the secret word.
		/// </summary>
		/// <value>
		/// 	The secret word.
		/// </value>
		public string SecretWord
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return SSPWorldPayEntity.SecretWord;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				SSPWorldPayEntity.SecretWord = value;
			}
		}

		/// <summary>
		/// 	Gets the test modes.
		/// </summary>
		/// <value>
		/// 	The test modes.
		/// </value>
		public System.Collections.IList TestModes
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return SSPWorldPayEntity.TestModes;
			}
		}


		#endregion

		#region Events

		/// <summary>
		/// 	Occurs when [pre authorization enabled changed].
		/// </summary>
		public event EventHandler PreAuthorizationEnabledChanged
		{
			[System.Diagnostics.DebuggerStepThrough]
			add
			{
				lock ( this )
				{
					this.preAuthorizationEnabledChanged += value;
				}
			}
			[System.Diagnostics.DebuggerStepThrough]
			remove
			{
				lock ( this )
				{
					this.preAuthorizationEnabledChanged -= value;
				}
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// 	Backing store for the PreAuthorizationEnabledChanged event.
		/// </summary>
		private EventHandler preAuthorizationEnabledChanged;
		#endregion

		#endregion

		#region Overrides
		/// <summary>
		/// 	Validates this instance.
		/// </summary>
		/// <exception cref="ValidationException">
		/// 	Validation failed.
		/// </exception>
		public override void Validate()
		{
			base.Validate();

			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex( @"^[0-9]+\z" );

			if ( ! regEx.IsMatch( this.MerchantId ) )
			{
				Messages.ThrowValidationException( "#installation_id_is_invalid" );
			}

			if ( ( this.PreAuthorizationEnabled ) && ( ! regEx.IsMatch( this.PreAuthorizationAccountId ) ) )
			{
				Messages.ThrowValidationException( "#pre_authrisation_account_id_is_invalid" );
			}

			if ( StringUtils.IsEmpty( this.TestMode ) )
			{
				Messages.ThrowValidationException( "#test_mode_empty" );
			}

			if ( this.SSPWorldPayEntity.MerchantId != this.SSPWorldPayEntity.ConfiguredMerchantId )
			{
				Messages.Show( "#information_about_autoconfig" );

				using ( IInternetConnector internetConnector = InternetConnectionUtils.CreateInternetConnector() )
				{
					SSPWorldPayIntegratorTask SSPWorldPayIntegratorTask = new SSPWorldPayIntegratorTask();
					TaskResult result = SSPWorldPayIntegratorTask.StartModal( CreateChildTaskContext( SSPWorldPayIntegratorTask, this.SSPWorldPayEntity ) );

					if ( result == TaskResult.OK )
					{
						this.SSPWorldPayEntity.ConfiguredMerchantId = this.SSPWorldPayEntity.MerchantId;
					}
					else
					{
						this.SSPWorldPayEntity.ConfiguredMerchantId = string.Empty;
					}
				}
			}

		}
		#endregion
	}
}
