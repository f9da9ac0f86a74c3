/*
 * Placeholder licence used when none is found: every string member is empty, ItemsNumber is zero,
 * and IsNew and IsValid are both false, so code that checks IsValid rejects it. A single shared
 * Instance is exposed, and the private constructor lets only this class create instances.
 */
using System;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Registration
{
	/// <summary>
	/// Use this object, when license is absence or invalid.
	/// </summary>
	public class NullLicense : EntityObject, ILicense
	{
		public static readonly ILicense Instance = new NullLicense();

		private NullLicense(){}

		public string Version
		{
			get
			{
				// Version is the one non-empty string, fixed at "1.0".
				return "1.0";
			}
		}

		public string Domain
		{
			get
			{
				return string.Empty;
			}
		}

		public string Key
		{
			get
			{
				return string.Empty;
			}
		}

		public string Signature
		{
			get
			{
				return string.Empty;
			}
		}

		public string ValidationServerUrl
		{
			get
			{
				return string.Empty;
			}
		}

		public string Provider
		{
			get
			{
				return string.Empty;
			}
		}

		public string ProductCode
		{
			get
			{
				return string.Empty;
			}
		}

		public string Type
		{
			get
			{
				return string.Empty;
			}
		}

		public int ItemsNumber
		{
			get
			{
				return 0;
			}
		}

		public HostingInformation HostingInformation
		{
			get
			{
				// A fresh, empty object is built on every read, so changes made to a returned
				// object are not kept.
				return new HostingInformation();
			}
		}

		public WebsiteStatistics Statistics
		{
			get
			{
				return new WebsiteStatistics();
			}
		}

		public string ExplicitUpdateUrl
		{
			get
			{
				return string.Empty;
			}
		}

		public string PublishWebsiteUrl
		{
			get
			{
				return string.Empty;
			}
		}

		public string OrderDownloadUrl
		{
			get
			{
				return string.Empty;
			}
		}

		public string SSPCallbackUrl
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// WebsiteUrl is an extra member outside ILicense, reachable only through the NullLicense
		/// type.
		/// </summary>
		public string WebsiteUrl {
			get {
				return string.Empty;
			}			
		}
		
		public string SupportRequestUrl {
			get {
				return string.Empty;
			}			
		}
		
		public string OrderCompleteUrl {
			get {
				return string.Empty;
			}			
		}

		public bool IsNew
		{
			get
			{
				return false;
			}
		}

		public bool IsValid
		{
			get
			{
				return false;
			}
		}
	}
}
