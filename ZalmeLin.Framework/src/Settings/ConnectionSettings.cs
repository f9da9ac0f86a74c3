/*
 * Groups proxy, dial-up and FTP settings into one object and exposes their common fields as flat
 * properties that read and write straight through to the nested objects. The nested objects are
 * created with the instance and have no setters. A change made through a flat property is
 * therefore visible through the matching nested interface, and the reverse.
 */
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.Settings
{
	public class ConnectionSettings : EntityObject, IConnectionSettings
	{
		private ProxySettings proxySettings = new ProxySettings();
		private DialUpSettings dialUpSettings = new DialUpSettings();
		private FtpSettings ftpSettings = new FtpSettings();

		public ConnectionSettings()
		{
		}
		/// <summary>
		/// Hands out the live nested object rather than a copy, so callers share state with this
		/// instance.
		/// </summary>
		public IProxySettings ProxySettings
		{
			get { return this.proxySettings; }
		}

		public IDialUpSettings DialUpSettings
		{
			get { return this.dialUpSettings; }
		}

		public IFtpSettings FtpSettings
		{
			get { return this.ftpSettings; }
		}

		public bool UseDialUp
		{
			get { return this.dialUpSettings.UseDialUp; }
			set { this.dialUpSettings.UseDialUp = value; }
		}

		public bool HangUpAfterTransfer
		{
			get { return this.dialUpSettings.HangUpAfterTransfer; }
			set { this.dialUpSettings.HangUpAfterTransfer = value; }
		}

		public string ConnectionName
		{
			get { return this.dialUpSettings.ConnectionName; }
			set { this.dialUpSettings.ConnectionName = value; }
		}

		public bool UseProxy
		{
			get
			{
				return this.proxySettings.UseProxy;
			}
			set
			{
				this.proxySettings.UseProxy = value;
			}
		}

		public string ProxyServer
		{
			get
			{
				return this.proxySettings.ProxyServer;
			}
			set
			{
				this.proxySettings.ProxyServer = value;
			}
		}

		public string ProxyUserName
		{
			get
			{
				return this.proxySettings.ProxyUserName;
			}
			set
			{
				this.proxySettings.ProxyUserName = value;
			}
		}

		public int ProxyPort
		{
			get
			{
				return this.proxySettings.ProxyPort;
			}
			set
			{
				this.proxySettings.ProxyPort = value;
			}
		}

		public string ProxyPassword
		{
			get
			{
				return this.proxySettings.ProxyPassword;
			}
			set
			{
				this.proxySettings.ProxyPassword = value;
			}
		}

		/// <summary>
		/// Only passive mode is mirrored here; the FTP port and timeout are read through
		/// FtpSettings.
		/// </summary>
		public bool FtpPassiveMode
		{
			get { return this.ftpSettings.FtpPassiveMode; }
			set { this.ftpSettings.FtpPassiveMode = value; }
		}
	}
}
