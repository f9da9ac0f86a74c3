/*
 * Read-only contract for a parsed licence: its identity values (version, domain, key, signature),
 * service URLs, hosting and statistics data, and the IsNew and IsValid flags that callers check.
 * It is also an entity object and can be cloned.
 */
using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Registration
{
	public interface ILicense : IEntityObject, ICloneable
	{
		string Version
		{
			get;
		}
		
		string Domain
		{
			get;
		}

		string Key
		{
			get;
		}

		string Signature
		{
			get;
		}
		
		string ValidationServerUrl
		{
			get;
		}
		
		string Provider
		{
			get;
		}

		string ProductCode
		{
			get;
		}

		string Type
		{
			get;
		}

		int ItemsNumber
		{
			get;
		}

		HostingInformation HostingInformation
		{
			get;
		}

		WebsiteStatistics Statistics
		{
			get;
		}

		string ExplicitUpdateUrl
		{
			get;
		}

		string PublishWebsiteUrl
		{
			get;
		}

		string OrderDownloadUrl
		{
			get;
		}

		string SSPCallbackUrl
		{
			get;
		}

		string SupportRequestUrl {
			get;
		}
		
		string OrderCompleteUrl {
			get;
		}
		
		bool IsNew
		{
			get;
		}

		bool IsValid
		{
			get;
		}
	}
}
