/*
 * Editing task for a payment provider's account e-mail. On validation it checks the e-mail format.
 * When the address differs from the one last configured, it can launch the browser integrator as a
 * modal child task and then record which e-mail was configured.
 */
namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	using System.ComponentModel;
	
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Registration;

	/// <summary>
	/// Summary description for SSPPayPalEditorTask.
	/// </summary>
	public class SSPPayPalEditorTask : SspEditorTask
	{
		public SSPPayPalEditorTask (System.ComponentModel.Container container)
		{
			container.Add( this );
			InitializeComponent();
		}

		public SSPPayPalEditorTask()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.TaskTitle = "Configure Secure Service Provider";
		}
		#endregion

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Throws InvalidCastException when the configuration entity is of another type.
		/// </summary>
		protected SSPPayPalEntity SSPPayPalEntity
		{
			get
			{
				return (SSPPayPalEntity)this.ConfigurationEntity;
			}
		}

		public string Email
		{
			set
			{
				this.SSPPayPalEntity.Email = value;			
			}

			get
			{
				return this.SSPPayPalEntity.Email;
			}
		}
	

		public override void Validate()
		{
			base.Validate ();
			if ( !ValidateUtils.ValidateEmail ( this.Email ))
				this.Messages.ThrowValidationException ( "#incorrect_email" );
			// ConfiguredEmail marks the last successful setup. An OK result stores the current
			// e-mail so later validations skip this block, and any other result clears it so the
			// next validation offers setup again. Declining the question leaves it unchanged.
			if ( this.SSPPayPalEntity.ConfiguredEmail != this.Email )
			{
				if ( this.Messages.ShowWithRequestToShowItAgain ( "#information_about_autoconfig", "#do_not_autoconfig_again" ) )
				{
					// The connector is held open for the whole modal integrator run and released
					// when it returns.
					using ( InternetConnectionUtils.CreateInternetConnector () )
					{
						SSPPayPalIntegratorTask integratorTask = new SSPPayPalIntegratorTask ();
						if ( integratorTask.StartModal ( this.CreateChildTaskContext (
							integratorTask, this.SSPPayPalEntity ) ) == TaskResult.OK )
						{
							this.SSPPayPalEntity.ConfiguredEmail = this.Email;
						}
						else
						{
							this.SSPPayPalEntity.ConfiguredEmail = string.Empty;
						}
					}
				}
			}
		}

	}
}
