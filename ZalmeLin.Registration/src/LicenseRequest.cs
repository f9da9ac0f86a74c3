/*
 * Immutable bundle of the values sent when asking for a licence: key, domain, stock count and
 * build. The constructor fixes all four without checks, so nulls pass through unchanged.
 */
using System.Windows;
using System.Security;
using NLog;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Registration
{
	public class LicenseRequest
	{
		private string key;
		private string domain;
		private int stockCount;
		private string build;

		public LicenseRequest(string key, string domain, int stockCount, string build)
		{
			this.key = key;
			this.domain = domain;
			this.stockCount = stockCount;
			this.build = build;		
		}

		public string Build
		{
			get
			{
				return build;
			}
		}

		public string Domain
		{
			get
			{
				return domain;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
		}

		public int StockCount
		{
			get
			{
				return stockCount;
			}
		}

	}
}
