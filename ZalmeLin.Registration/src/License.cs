/*
 * Describes one registered license: its identity fields, the site's hosting information and its
 * website statistics. The site URLs are built on demand by filling the domain and the hosting
 * commerce context into format strings, so changing either property changes every URL. The default
 * constructor creates empty hosting and statistics objects, while the full constructor stores what
 * it is given. A null HostingInformation makes the URL properties and ToString throw.
 */
using System;
using System.Web;
using System.Xml.Schema;
using System.Xml.Serialization;


using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Framework.CommonUtils;
using ICloneable = System.ICloneable;

namespace ZalmeLin.Registration
{
	public class License : EntityObject, ILicense
	{
		private string version;
		private string key;
		private string domain;
		private string signature;
		private string validationServerUrl;
		private string provider;
		private string productCode;
		private string type;

		private string explicitUpdateUrl;
		
		/// <summary>
		/// Set only through the full constructor; the HTML parser passes true for a freshly parsed
		/// license.
		/// </summary>
		private bool isNew = false;

		private HostingInformation hostingInformation;
		private WebsiteStatistics websiteStatistics;

		#region Constructors
		public License()
		{
			this.hostingInformation = new HostingInformation();
			this.websiteStatistics = new WebsiteStatistics();
		}

		/// <summary>
		/// The hosting and statistics objects are stored by reference, not copied.
		/// </summary>
		public License(string version, string key, string domain, string signature, string validationServerUrl,
			string provider, string productCode, string type, HostingInformation hostingInformation, WebsiteStatistics websiteStatistics, bool isNew)
		{
			this.isNew = isNew;

			this.version = version;
			this.key = key;
			this.domain = domain;
			this.signature = signature;
			this.validationServerUrl = validationServerUrl;
			this.provider = provider;
			this.productCode = productCode;
			this.type = type;
			
			this.hostingInformation = hostingInformation;
			this.websiteStatistics = websiteStatistics;
		}
		#endregion Constructors		
#region Properties

		#region ILicense Members

		public string Version
		{
			get{ return version;}
			set{ version = value;}
		}

		public string Domain
		{
			get{ return domain;}
			set{ domain = value;}
		}

		public string Key
		{
			get{ return key;}
			set{ key = value;}
		}

		public string Signature
		{
			get{ return signature;}
			set{ signature = value;}
		}

		public string ValidationServerUrl
		{
			get{ return validationServerUrl;}
			set{ validationServerUrl = value;}
		}

		public string Provider
		{
			get{ return provider;}
			set{ provider = value;}
		}

		public string ProductCode
		{
			get{ return productCode;}
			set{ productCode = value;}
		}

		public string Type
		{
			get{ return type;}
			set{ type = value;}
		}

		public int ItemsNumber
		{
			// Comes from the shared feature set rather than from this license, so every license
			// reports the same count at any given moment.
			get{ return Features.LicenseItemsNumber;}
		}

		public HostingInformation HostingInformation
		{
			get{ return hostingInformation;}
			set{ hostingInformation = value;}
		}

		public WebsiteStatistics Statistics
		{
			get{ return websiteStatistics;}
			set{ websiteStatistics = value;}
		}
		

		#endregion
		#endregion Properties

		#region Object members

		public override string ToString()
		{
			// Statistics and the explicit update URL are not included in the text.
			string retVal = string.Format(
"version = {0},\r\n" +
"key = {1},\r\n" +
"Domain = {2},\r\n" +
"Signature = {3},\r\n" +
"ValidationServerUrl = {4},\r\n" +
"Provider = {5},\r\n" +
"ProductCode = {6},\r\n" +
"Type = {7},\r\n" +
"HostingInformation = {8},\r\n",
			version, key, domain, signature, validationServerUrl,
			provider, productCode, type,
			hostingInformation.ToString());

			return retVal;
		}
		#endregion Object members
		
		private static readonly string DefaultWebsitePublishUrl = "http://{0}/{1}/manager/batchsiteupdate";
		private static readonly string DefaultOrderDownloadUrl = "http://{0}/{1}/manager/order/download";
		private static readonly string DefaultSSPCallbackUrl = "http://{0}/{1}/shop/checkout/completeorder";

		public string ExplicitUpdateUrl
		{
			set{ explicitUpdateUrl = value;}
			get{ return explicitUpdateUrl;}
		}

		public string PublishWebsiteUrl
		{
			get{ 
				// A non-empty ExplicitUpdateUrl replaces the default pattern and is itself used as
				// a format string. It may use {0} and {1}, and any literal brace must be doubled
				// or Format throws.
				string retVal = StringUtils.IsEmpty(ExplicitUpdateUrl) ? DefaultWebsitePublishUrl : ExplicitUpdateUrl;
				return string.Format(retVal, this.Domain, this.HostingInformation.CommerceEngineContext);
			}
		}

		public string OrderDownloadUrl
		{
			get{
				// Unlike PublishWebsiteUrl, this always uses its default pattern.
				return string.Format(DefaultOrderDownloadUrl, this.Domain, this.HostingInformation.CommerceEngineContext);
			}
		}


		public string SSPCallbackUrl
		{
			get{
				return string.Format(DefaultSSPCallbackUrl, this.Domain, this.HostingInformation.CommerceEngineContext);
			}
		}

		public string SupportRequestUrl
		{
			get
			{
				return string.Format("http://{0}/{1}/manager/supportrequest", this.Domain, this.HostingInformation.CommerceEngineContext);
			}
		}

		public string OrderCompleteUrl
		{
			get{ return string.Format(" http://{0}/{1}/shop/checkout/completeorder", this.Domain, this.HostingInformation.CommerceEngineContext);
			}		
		}
		public bool IsNew
		{
			get{ return isNew;}
		}


		public bool IsValid
		{
			get
			{
				return true;
			}
		}
	}	

}
