/*
 * FTP options in which port and timeout are fixed by their initializers, and only passive mode, on
 * by default, can be changed.
 */
using ZalmeLin.Framework.CommonUtils.Settings;

namespace ZalmeLin.Framework.Settings
{
	public class FtpSettings : IFtpSettings
	{
		/// <summary>
		/// Port 21 is the standard FTP control port.
		/// </summary>
		private int ftpPort = 21;
		private int ftpTimeout = 20000;
		private bool ftpPassiveMode = true;

		public FtpSettings()
		{
		}

		#region IFtpSettings Members

		public int FtpPort
		{
			get
			{
				return this.ftpPort;
			}
		}

		public int FtpTimeout
		{
			get
			{
				return this.ftpTimeout;
			}
		}

		public bool FtpPassiveMode
		{
			get { return this.ftpPassiveMode; }
			set { this.ftpPassiveMode = value; }
		}

		#endregion
	}
}
