/*
 * Entity holding the address and login values of a site's statistics service. It also holds the
 * field names used to read those values from a response and to post them in a form-encoded
 * request.
 */
using System;

using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Registration
{
	public class WebsiteStatistics : EntityObject
	{
		/// <summary>
		/// Response names differ from request names in case and spelling, for example "SiteId"
		/// versus "siteID", so each side must use its own constants.
		/// </summary>
		public static readonly string ResponseStatsUrl = "StatsURL";
		public static readonly string ResponseSiteId = "SiteId";
		public static readonly string ResponseUserName = "UserName";
		public static readonly string ResponsePassword = "Password";

		public static readonly string RequestHeader = "Content-Type: application/x-www-form-urlencoded\n\r";
		public static readonly string RequestSiteId = "siteID";
		public static readonly string RequestUserName = "username";
		public static readonly string RequestPassword = "password";
		public static readonly string RequestLoginUser = "loginUser";

		/// <summary>
		/// The request names its action through the xaction field, with XActionLogin as the value.
		/// </summary>
		public static readonly string RequestXAction = "xaction";
		public static readonly string XActionLogin = "zalmelin.WebsiteReport";

		private string statsURL;
		private string siteId;
		private string userName;
		private string password;

		#region Properties
		public string StatsURL
		{
			get
			{
				return statsURL;
			}
			set
			{
				statsURL = value;
			}
		}
		public string SiteId
		{
			get
			{
				return siteId;
			}
			set
			{
				siteId = value;
			}			
		}
		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;
			}			
		}
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}			
		}
		#endregion

		/// <summary>
		/// Starting every value at empty rather than null lets callers read or concatenate them
		/// without null checks.
		/// </summary>
		public WebsiteStatistics()
		{
			this.statsURL = string.Empty;
			this.siteId = string.Empty;
			this.userName = string.Empty;
			this.password = string.Empty;
		}

		public WebsiteStatistics(string statsURL, string siteId, string userName, string password)
		{
			this.statsURL = statsURL;
			this.siteId = siteId;
			this.userName = userName;
			this.password = password;
		}
	}
}
