/*
 * Holds the FTP connection settings as an entity object, with defaults of port 21, passive mode, a
 * 20000 ms timeout and empty strings for the text fields. Validate checks only the server and the
 * port, and throws ValidationException with a resource key.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Connection to the FTP server a website is published to.
	/// </summary>
	public class FtpConnectionSettings : EntityObject
	{
		private string server = string.Empty;
		private int port = 21;
		private string userName = string.Empty;
		private string password = string.Empty;
		private bool passive = true;
		private int timeout = 20000;
		private string ftpRoot = string.Empty;
		private string publishDirectory = string.Empty;

		public FtpConnectionSettings()
		{
		}

		/// <summary>
		/// Each call returns a separate new instance that holds only the defaults.
		/// </summary>
		public static FtpConnectionSettings GetEmptyFTPConnectionSettings()
		{
			return new FtpConnectionSettings();
		}

		#region Properties

		public string Server
		{
			get { return server; }
			set { server = value; }
		}

		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public bool Passive
		{
			get { return passive; }
			set { passive = value; }
		}

		/// <summary>
		/// Timeout in milliseconds.
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		/// <summary>
		/// Folder on the server the website is synchronized to.
		/// </summary>
		public string FTPRoot
		{
			get { return ftpRoot; }
			set { ftpRoot = value; }
		}

		public string PublishDirectory
		{
			get { return publishDirectory; }
			set { publishDirectory = value; }
		}

		#endregion

		/// <summary>
		/// The server is checked before the port, so when both are wrong only the server error is
		/// thrown. Any positive port passes: 0 or -1 fails, and 70000 passes.
		/// </summary>
		public void Validate()
		{
			if (StringUtils.IsEmpty(Server))
			{
				throw new ValidationException("#ftp_server_must_have_value");
			}
			if (Port <= 0)
			{
				throw new ValidationException("#ftp_port_must_be_positive");
			}
		}
	}
}
