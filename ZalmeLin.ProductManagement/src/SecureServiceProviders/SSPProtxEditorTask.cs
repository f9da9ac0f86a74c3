/*
 * Wraps one provider configuration entity for editing and exposes its fields as properties that
 * delegate to it. Validate adds two checks to the base ones. The account id must be digits while
 * pre-authorisation is enabled, and the payment mode must not be empty. PreAuthorizationEnabled
 * raises PreAuthorizationEnabledChanged only when its value actually changes.
 */
using System;
using System.ComponentModel;
using System.Collections;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.CommonUtils;
using System.Text.RegularExpressions;

namespace ZalmeLin.ProductManagement.SecureServiceProviders
{
	public class SSPProtxEditorTask : SspEditorTask
	{
    private System.ComponentModel.Container components = null;
    
    
    /// <summary>
    /// Adding the task to the container ties its disposal to the container's.
    /// </summary>
    public SSPProtxEditorTask(System.ComponentModel.Container container)
    {      
      container.Add(this);
      InitializeComponent();
      TaskTitle = "Configure Secure Service Provider";
    }

    public SSPProtxEditorTask()
    {
      InitializeComponent();
      TaskTitle = "Configure Secure Service Provider";
    }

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

    /// <summary>
    /// Every property reads through this cast, so a ConfigurationEntity of another type makes each
    /// access throw InvalidCastException.
    /// </summary>
    protected SSPProtxEntity SSPProtxEntity
    {
      get
      {
        return (SSPProtxEntity)ConfigurationEntity;
      }
    }

		public bool PreAuthorizationEnabled
		{
			get
			{
				return SSPProtxEntity.PreAuthorizationEnabled;
			}
			set 
			{
				// Returns early on an unchanged value, so setting true while already true raises
				// no event.
				if (SSPProtxEntity.PreAuthorizationEnabled == value) return;
				SSPProtxEntity.PreAuthorizationEnabled = value;
				if (PreAuthorizationEnabledChanged != null)
					PreAuthorizationEnabledChanged(this, EventArgs.Empty);
			}
		}

		public string PreAuthorizationAccountId
		{
			get
			{
				return SSPProtxEntity.PreAuthorizationAccountId;
			}
			set 
			{
				SSPProtxEntity.PreAuthorizationAccountId = value;
			}
		}

	  public string Vendor
	  {
      get
      {
        return SSPProtxEntity.Vendor;
      }
      set
      {
        SSPProtxEntity.Vendor = value;
      }
	  }

    public string PaymentMode
    {
      get
      {
        return SSPProtxEntity.PaymentMode;
      }
      set
      {
        SSPProtxEntity.PaymentMode = value;
      }
    }

		public string SecretWord
		{
			get
			{
				return SSPProtxEntity.SecretWord;
			}
			set
			{
				SSPProtxEntity.SecretWord = value;
			}
		}

    public IList PaymentModes
    {
      get
      {
        return SSPProtxEntity.PaymentModes;
      }
    }

    public override void Validate()
    {
      base.Validate ();

		  // The pattern needs one or more ASCII digits and \z rejects a trailing newline: "12345"
		  // passes, while "12a", "" and "123\n" fail.
		  Regex regex = new Regex(@"^[0-9]+\z");
			// The id is only checked while pre-authorisation is on. A null id then reaches
			// Regex.IsMatch, which throws ArgumentNullException.
			if (PreAuthorizationEnabled && !regex.IsMatch(PreAuthorizationAccountId))
				Messages.ThrowValidationException("#pre_authrisation_account_id_is_invalid");
		  if (StringUtils.IsEmpty(PaymentMode))
			  Messages.ThrowValidationException("#test_mode_empty");
    }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

    /// <summary>
    /// Raised only by the PreAuthorizationEnabled setter, after the entity holds the new value.
    /// </summary>
    public event EventHandler PreAuthorizationEnabledChanged;
	}
}
