/*
 * Exposes a provider configuration to the editor as plain properties. Each property reads and
 * writes through SSPSecPayEntity, a cast of the inherited ConfigurationEntity, so no value is
 * stored here and every edit lands on that entity at once. Validate adds required-field checks on
 * top of the base ones.
 */
using System.Collections;
using System.Runtime.Remoting.Channels;
using System .Text.RegularExpressions ;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	/// <summary>
	/// Summary description for SSPSecPayEditorTask.
	/// </summary>
	public class SSPSecPayEditorTask : SspEditorTask
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Registers with the given container so the task is disposed along with it; the container
		/// must not be null.
		/// </summary>
		public SSPSecPayEditorTask(System.ComponentModel.Container container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public SSPSecPayEditorTask()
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
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.TaskTitle = "Configure Secure Service Provider";
		}
		#endregion
		/// <summary>
		/// A plain cast: if ConfigurationEntity holds another type, every property below throws
		/// InvalidCastException, and if it is null they throw NullReferenceException.
		/// </summary>
		protected SSPSecPayEntity SSPSecPayEntity
		{
			get
			{
				return (SSPSecPayEntity)ConfigurationEntity;
			}
		}

		public string MerchantId
		{
			get
			{
				return SSPSecPayEntity.MerchantId;
			}
			set
			{
				SSPSecPayEntity.MerchantId = value;
			}
		}
		public string TestMode
		{
			get
			{
				return SSPSecPayEntity.TestMode; 
			}
			set
			{
				SSPSecPayEntity.TestMode = value;
			}
		}

		public string RemotePassword
		{
			get
			{
				return SSPSecPayEntity.RemotePassword;
			}
			set
			{
				SSPSecPayEntity.RemotePassword = value;
			}
		}

		public string CartId
		{
			get
			{
				return SSPSecPayEntity.CartId;
			}
			set
			{
				SSPSecPayEntity.CartId = value;
			}
		}

		public string Amount
		{
			get
			{
				return SSPSecPayEntity.Amount;
			}
			set
			{
				SSPSecPayEntity.Amount = value;
			}
		}

		public string Description
		{
			get
			{
				return SSPSecPayEntity.Description;
			}
			set
			{
				SSPSecPayEntity.Description = value;
			}
		}

		/// <summary>
		/// Read-only; the list comes straight from the entity and fills the test-mode drop-down.
		/// </summary>
		public IList TestModes
		{
			get
			{
				return SSPSecPayEntity.TestModes;
			}
		} 

		/// <summary>
		/// Checks run in order: base first, then MerchantId, then TestMode. Each passes a message
		/// key to Messages when its value is empty.
		/// </summary>
		public override void Validate()
		{
			base.Validate();
			if (StringUtils.IsEmpty(MerchantId))
			{
				Messages.ThrowValidationException("#merchant_id_empty");
			}
			if (StringUtils.IsEmpty(TestMode))
			{
				Messages.ThrowValidationException("#test_mode_empty");
			}
		}
	}
}
