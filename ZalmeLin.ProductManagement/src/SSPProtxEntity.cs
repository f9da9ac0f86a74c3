/*
 * Configuration entity for another secure service provider, storing vendor, payment mode, secret
 * word and pre-authorization settings. Vendor and account id are trimmed on set; mode and secret
 * word are stored as given. The callback, success and failure URLs are derived when read, the
 * latter two from the domain of the license, which is looked up again on each read.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Registration;
using ZalmeLin.ProductManagement.SecureServiceProviders;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for SSPProtx.
	/// </summary>
	public class SSPProtxEntity : AbstractSspConfigurationEntity
	{
		private string vendor;
		private string paymentMode;
		private string secretWord;
		private bool   preAuthorizationEnabled;
		private string preAuthorizationAccountId;

		/// <summary>
		/// Fixed list of three payment mode codes, filled once in the constructor and exposed
		/// through PaymentModes; the PaymentMode setter does not check its value against this list.
		/// </summary>
		private System.Collections.ArrayList    paymentModes=new System.Collections.ArrayList();

		public SSPProtxEntity()
		{
			paymentModes.Add("PAYMENT");
			paymentModes.Add("DEFERRED");
			paymentModes.Add("PREAUTH");
		}

		public string Vendor 
		{
			get 
			{
				return vendor;
			}
			set 
			{
				vendor = (value!=null)?value.Trim():null;
			}
		}

		public string PaymentMode 
		{
			get 
			{
				return paymentMode;
			}
			set 
			{
				paymentMode = value;
			}
		}

		public string SecretWord 
		{
			get 
			{
				return secretWord;
			}
			set 
			{
				secretWord = value;
			}
		}

		public override Type EditorTaskType
		{
			get 
			{
				return typeof(SSPProtxEditorTask);
			}
		}

		public System.Collections.IList PaymentModes
		{
			get 
			{
				return paymentModes;
			}
		}

		public override int SortOrder
		{
			get 
			{
				return 4;
			}
		}

		public bool PreAuthorizationEnabled 
		{
			get 
			{
				return preAuthorizationEnabled;
			}
			set 
			{
				preAuthorizationEnabled = value;
			}
		}

		/// <summary>
		/// Flag string derived from PreAuthorizationEnabled: "E" when it is true, "A" otherwise.
		/// </summary>
		public string ServerPreAuthorizationEnabled 
		{
			get 
			{
				return preAuthorizationEnabled?"E":"A";
			}
		}
		public string PreAuthorizationAccountId 
		{
			get 
			{
				return preAuthorizationAccountId;
			}
			set 
			{
				preAuthorizationAccountId = (value!=null)?value.Trim():null;
			}
		}

		public override string Callback {
			get 
			{
				return base.Callback.Substring("http://".Length);
			}
		}

		public string SuccessURL 
		{
			get 
			{
				return "http://"+License.Domain+"/zalmelin/shop/checkout/completeorder";
			}
		}
		/// <summary>
		/// The failure URL is the same completion page as SuccessURL.
		/// </summary>
		public string FailureURL 
		{
			get 
			{
				return SuccessURL;
			}
		}

		#region private

		/// <summary>
		/// Each read calls RequireValidLicense, so SuccessURL and FailureURL can only be built
		/// while that call returns a license.
		/// </summary>
		private ZalmeLin.Registration.ILicense License
		{
			get 
			{
				return ZalmeLin.Framework.CommonUtils.LicenseUtils.RequireValidLicense();
			}
		}
		
		#endregion
	}
}
