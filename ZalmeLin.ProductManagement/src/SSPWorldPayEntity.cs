/*
 * Holds the settings of another payment provider: merchant id, configured merchant id, test mode,
 * secret word, and a pre-authorization flag with its account id. The constructor maps each of the
 * three test mode labels to a numeric server code. ServerTestMode translates the chosen label
 * through that map, and ServerPreAuthorizationEnabled turns the flag into a one-letter code.
 * Callback removes a leading scheme prefix from the base value. EditorTaskType names
 * SSPWorldPayEditorTask, and SortOrder is 1.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.SecureServiceProviders;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for SSPWorldPay.
	/// </summary>
	public class SSPWorldPayEntity : AbstractSspConfigurationEntity
	{
		private string merchantId;
		private string testMode;
		private string secretWord;
		private string configuredMerchantId;
		private bool   preAuthorizationEnabled;
		private string preAuthorizationAccountId;

		private System.Collections.ArrayList    testModes=new System.Collections.ArrayList();
		private System.Collections.Hashtable    testModeToServerTestMode = new System.Collections.Hashtable();

		public SSPWorldPayEntity()
		{
			this.testModes.Add("Live mode");
			// Each of the three labels has a code. For example, TestMode "Test mode: all
			// transaction rejected" gives ServerTestMode "101", and "Live mode" gives "0".
			this.testModeToServerTestMode.Add(this.testModes[0],"0");
			this.testModes.Add("Test mode: all transaction accepted");
			this.testModeToServerTestMode.Add(this.testModes[1],"100");
			this.testModes.Add("Test mode: all transaction rejected");
			this.testModeToServerTestMode.Add(this.testModes[2],"101");
		}

		public string MerchantId 
		{
			get 
			{
				return merchantId;
			}
			set 
			{
				// Surrounding spaces are trimmed on set, so " 12345 " is stored as "12345"; null
				// stays null.
				merchantId = (value!=null)?value.Trim():null;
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
				return typeof(SSPWorldPayEditorTask);
			}
		}


		public System.Collections.IList TestModes
		{
			get 
			{
				return testModes;
			}
		}

		public string ServerTestMode 
		{
			get 
			{
				if(TestMode == null || !this.testModeToServerTestMode.Contains(TestMode))
				{
					return String.Empty;
				}
				return (string)this.testModeToServerTestMode[TestMode];
			}
		}

		public override int SortOrder
		{
			get 
			{
				return 1;
			}
		}

		public string ConfiguredMerchantId 
		{
			get 
			{
				return configuredMerchantId;
			}
			set 
			{
				configuredMerchantId = value;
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

		public string ServerPreAuthorizationEnabled 
		{
			get 
			{
				// The code is "E" when pre-authorization is enabled and "A" otherwise.
				return PreAuthorizationEnabled?"E":"A";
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
				// This is trimmed the same way as MerchantId.
				preAuthorizationAccountId = (value!=null)?value.Trim():null;
			}
		}

		public override string Callback {
			get 
			{
				return base.Callback.Substring("http://".Length);
			}
		}
	}
}
