/*
 * Holds the settings of one secure payment provider: merchant id, chosen test mode, remote
 * password, and the cart id, amount and description fields. The constructor fills the list of test
 * mode labels offered to the user and maps the two test labels to the strings the server expects.
 * ServerTestMode looks up the chosen label in that map. AutomaticallySelectedParameters exposes a
 * fixed list of three names. EditorTaskType names SSPSecPayEditorTask as the editor, and SortOrder
 * is 2.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.SecureServiceProviders;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for SSPSecPay.
	/// </summary>
	public class SSPSecPayEntity : AbstractSspConfigurationEntity
	{
		private string merchantId;
		private string testMode;
		private string remotePassword;
		/// <summary>
		/// These three start as empty strings; merchantId, testMode and remotePassword start as
		/// null.
		/// </summary>
		private string cartId       = String.Empty;
		private string amount       = String.Empty;
		private string description = String.Empty;

		private System.Collections.ArrayList    testModes=new System.Collections.ArrayList();
		private System.Collections.ArrayList    automaticallySelectedParameters=new System.Collections.ArrayList();
		private System.Collections.Hashtable    testModeToServerTestMode = new System.Collections.Hashtable();

		public SSPSecPayEntity()
		{
			this.testModes.Add("Live mode");
			this.testModes.Add("Test mode: all transaction accepted");
			// The key is the label string itself, so TestMode must hold one of these labels to
			// find a value. "Live mode" gets no entry, so ServerTestMode returns an empty string
			// for it.
			this.testModeToServerTestMode.Add(this.testModes[1],"test_status=true");
			this.testModes.Add("Test mode: all transaction rejected");
			this.testModeToServerTestMode.Add(this.testModes[2],"test_status=false");

			// These are the names returned by AutomaticallySelectedParameters, in this order.
			this.automaticallySelectedParameters.Add("CartId");
			this.automaticallySelectedParameters.Add("Amount");
			this.automaticallySelectedParameters.Add("Description");			
		}

		public string MerchantId 
		{
			get 
			{
				return merchantId;
			}
			set 
			{
				merchantId = value;
			}
		}

		public string TestMode 
		{
			get 
			{
				return testMode;
			}
			set 
			{
				testMode = value;
			}
		}

		public string RemotePassword 
		{
			get 
			{
				return remotePassword;
			}
			set 
			{
				remotePassword = value;
			}
		}

		public string CartId 
		{
			get 
			{
				return cartId;
			}
			set 
			{
				cartId = value;
			}
		}

		public string Amount 
		{
			get 
			{
				return amount;
			}
			set 
			{
				amount = value;
			}
		}

		public string Description 
		{
			get 
			{
				return description;
			}
			set 
			{
				description = value;
			}
		}

		public override Type EditorTaskType
		{
			get 
			{
				return typeof(SSPSecPayEditorTask);
			}
		}

		public System.Collections.IList TestModes
		{
			get 
			{
				return testModes;
			}
		}

		public System.Collections.IList AutomaticallySelectedParameters 
		{
			get 
			{
				return automaticallySelectedParameters;
			}
		}

		public string ServerTestMode 
		{
			get 
			{
				// The null check comes first because Hashtable.Contains throws on a null key. An
				// unknown label also gives an empty string.
				if(TestMode == null || !this.testModeToServerTestMode.Contains(TestMode))
				{
					return String.Empty;
				}
				return (string)this.testModeToServerTestMode[TestMode];
			}
		}
		public string ServerDigest 
		{
			get 
			{
				// Returns null when the remote password is empty by StringUtils.IsEmpty, and an
				// empty string otherwise.
				return StringUtils.IsEmpty(this.RemotePassword) ? null:string.Empty;
			}
		}

		public override int SortOrder
		{
			get 
			{
				return 2;
			}
		}
	}
}
