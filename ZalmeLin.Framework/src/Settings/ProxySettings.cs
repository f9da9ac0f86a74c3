/*
 * Stores proxy connection values and builds a WebProxy from them. CreateProxy reads the current
 * values at call time and does not check UseProxy, so callers decide whether to use the result.
 */
using System.Net;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.Settings
{
	public class ProxySettings : EntityObject, IProxySettings
	{
		private string proxyServer;
		private string proxyUserName;
		private int proxyPort;
		private string proxyPassword;
		private bool useProxy = false;

		public ProxySettings()
		{
		}

		#region IProxySettings Members

		public bool UseProxy
		{
			get
			{
				return this.useProxy;
			}
			set
			{
				this.useProxy = value;
			}
		}

		public string ProxyServer
		{
			get
			{
				return this.proxyServer;
			}
			set
			{
				this.proxyServer = value;
			}
		}

		public string ProxyUserName
		{
			get
			{
				return this.proxyUserName;
			}
			set
			{
				this.proxyUserName = value;
			}
		}

		public int ProxyPort
		{
			get
			{
				return this.proxyPort;
			}
			set
			{
				this.proxyPort = value;
			}
		}

		public string ProxyPassword
		{
			get
			{
				return this.proxyPassword;
			}
			set
			{
				this.proxyPassword = value;
			}
		}

		#endregion

		#region IProxySettings Members


		public WebProxy CreateProxy()
		{
			// The address joins server and port with a colon, so "proxy" and 8080 give
			// "proxy:8080". Local addresses bypass the proxy, and the bypass list is empty.
			return new WebProxy(ProxyServer + ":" + ProxyPort, true, new string[0], new NetworkCredential(this.ProxyUserName, this.ProxyPassword));
		}

		#endregion


		public override string ToString()
		{
			// Lists all five fields, formatting null strings as empty text.
			return string.Format("UseProxy: {0}; ProxyServer: {1}; ProxyUserName: {2}; ProxyPort: {3}; ProxyPassword: {4}", this.useProxy, this.proxyServer, this.proxyUserName, this.proxyPort, this.proxyPassword);
		}
	}
}
