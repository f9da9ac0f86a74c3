/*
 * Publishes over FTP by building a new FtpWebRequest for every command, aimed at a full ftp URI
 * made from the server, the port and a path. No connection or folder is kept on the server side:
 * the current folder lives only in remotePath, and GetFullPath resolves every relative name
 * against it before a request is built. Login and Close reset that folder to the root. Upload
 * alone retries: on an FTP, socket or IO failure it raises PerformReconnect, and if no subscriber
 * cancels it logs in again, restores the folder and sends the whole data again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Ftp.FtpProtocols
{
	/// <summary>
	/// FTP client of the publishing, handing on to the framework's FtpWebRequest.
	/// Keeps the current remote folder itself; every command is sent with the full path.
	/// </summary>
	public class EnterFtpProtocol : ISimpleFtpProtocol
	{
		#region Constants

		/// <summary>
		/// Separator of the folders in a path on the server.
		/// </summary>
		public static readonly char PathDelimeter = '/';

		#endregion

		#region Fields

		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(EnterFtpProtocol));

		/// <summary>
		/// When true, CreateRequest logs the method and URI of each request; the credentials are
		/// not part of the URI.
		/// </summary>
		private bool verboseDebugging = false;
		private int port = 21;
		/// <summary>
		/// Milliseconds, used both for the request timeout and for the read/write timeout of its
		/// streams, so 20000 allows 20 seconds for each.
		/// </summary>
		private int timeout = 20000;
		private string server = string.Empty;
		/// <summary>
		/// The current remote folder that relative names are joined to; only Login, Close,
		/// ChangeDirectory and the reconnect path change it.
		/// </summary>
		private string remotePath = "/";
		private string userName = string.Empty;
		private string password = string.Empty;
		private IInternetConnector connector = null;
		private bool binaryMode = true;
		private bool passiveMode = true;

		#endregion

		/// <summary>
		/// Raised only by Upload after a failure that IsFilteredException accepts; setting Cancel
		/// makes the failure be rethrown.
		/// </summary>
		public event CancelEventHandler PerformReconnect;

		#region Properties

		public bool VerboseDebugging
		{
			get { return verboseDebugging; }
			set { verboseDebugging = value; }
		}

		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		public string Server
		{
			get { return server; }
			set { server = value; }
		}

		public string RemotePath
		{
			get { return remotePath; }
			set { remotePath = value; }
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

		public IInternetConnector Connector
		{
			get { return connector; }
			set { connector = value; }
		}

		public bool BinaryMode
		{
			get { return binaryMode; }
			set { binaryMode = value; }
		}

		public bool PassiveMode
		{
			get { return passiveMode; }
			set { passiveMode = value; }
		}

		#endregion

		#region Exceptions

		/// <summary>
		/// True for the failures of the FTP conversation itself (a refused command, a lost connection),
		/// after which the caller may log in again and go on.
		/// </summary>
		public static bool IsFilteredException(Exception exc)
		{
			return exc is WebException || exc is SocketException || exc is IOException;
		}

		#endregion

		#region Session

		public void Login()
		{
			// Sending PrintWorkingDirectory checks that the server and credentials answer; a
			// failure surfaces as the exception of GetResponse.
			remotePath = "/";
			using (GetResponse(CreateRequest(remotePath, WebRequestMethods.Ftp.PrintWorkingDirectory)))
			{
			}
		}

		public void Close()
		{
			remotePath = "/";
		}

		#endregion

		#region Folders

		public void MakeDir(string dirName)
		{
			using (GetResponse(CreateRequest(GetFullPath(dirName), WebRequestMethods.Ftp.MakeDirectory)))
			{
			}
		}

		public void DeleteDir(string dirName)
		{
			using (GetResponse(CreateRequest(GetFullPath(dirName), WebRequestMethods.Ftp.RemoveDirectory)))
			{
			}
		}

		public void ChangeDirectory(string dirName)
		{
			// The folder is listed before remotePath changes, so a missing folder throws and
			// leaves the current folder as it was.
			string path = GetFullPath(dirName);
			ReadList(path);
			remotePath = path;
		}

		public bool DirectoryExists(string dirName)
		{
			try
			{
				ReadList(GetFullPath(dirName));
				return true;
			}
			catch (WebException exc)
			{
				// Only WebException means "missing"; socket or IO failures still propagate to the
				// caller.
				Logger.Debug("DirectoryExists {0}: {1}", dirName, exc.Message);
				return false;
			}
		}

		public string[] List(string mask)
		{
			return ReadList(GetFullPath(mask));
		}

		public bool FileExists(string mask, string filename)
		{
			return FtpEntityExists(mask, filename, true, false);
		}

		public bool FtpEntityExists(string mask, string filename, bool onlyName, bool getFullInfo)
		{
			string name = onlyName ? Path.GetFileName(filename) : filename;
			// Lists the current folder and compares the last segment of each entry, ignoring case;
			// trailing slashes are trimmed, so an entry "img/" matches "img".
			foreach (string entry in ReadList(remotePath))
			{
				if (string.Compare(Path.GetFileName(entry.TrimEnd(PathDelimeter)), name, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Files

		public void Upload(string serverFileName, byte[] data, bool resume)
		{
			// Resume appends to the server file instead of replacing it.
			string method = resume ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile;
			while (true)
			{
				try
				{
					// A fresh request is built on each pass of the loop, because a request that
					// has failed cannot be sent again.
					FtpWebRequest request = CreateRequest(GetFullPath(serverFileName), method);
					request.ContentLength = data.Length;
					using (Stream stream = request.GetRequestStream())
					{
						stream.Write(data, 0, data.Length);
					}
					using (GetResponse(request))
					{
					}
					return;
				}
				catch (Exception exc)
				{
					// Other exceptions, or a declined reconnect, are rethrown with their stack
					// intact; otherwise the loop sends the whole data again, without limit while
					// subscribers agree.
					if (!IsFilteredException(exc) || !OnPerformReconnect(exc))
					{
						throw;
					}
				}
			}
		}

		public void Download(string serverFileName, string localFileName)
		{
			if (localFileName == null || localFileName.Length == 0)
			{
				// With no local name, the file goes to the server file's name in the process's
				// current folder; FileMode.Create overwrites an existing file.
				localFileName = Path.GetFileName(serverFileName);
			}
			using (FileStream stream = new FileStream(localFileName, FileMode.Create))
			{
				Download(serverFileName, stream);
			}
		}

		public void Download(string serverFileName, Stream destination)
		{
			using (FtpWebResponse response = GetResponse(CreateRequest(GetFullPath(serverFileName), WebRequestMethods.Ftp.DownloadFile)))
			{
				using (Stream stream = response.GetResponseStream())
				{
					byte[] buffer = new byte[8192];
					int count;
					// Copies in 8 KB chunks until the response stream ends; the destination stays
					// open for the caller.
					while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						destination.Write(buffer, 0, count);
					}
				}
			}
		}

		public void Delete(string serverFileName)
		{
			using (GetResponse(CreateRequest(GetFullPath(serverFileName), WebRequestMethods.Ftp.DeleteFile)))
			{
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Asks the subscriber whether to log in again and repeat the failed transfer.
		/// </summary>
		private bool OnPerformReconnect(Exception exc)
		{
			if (PerformReconnect == null)
			{
				return false;
			}
			MessageCancelEventArgs args = new MessageCancelEventArgs(exc.Message);
			PerformReconnect(this, args);
			if (args.Cancel)
			{
				return false;
			}
			string path = remotePath;
			// Login resets remotePath to the root, so the folder saved before it is put back and
			// relative names keep resolving as before the failure.
			Login();
			remotePath = path;
			return true;
		}

		private string GetFullPath(string name)
		{
			if (name == null || name.Length == 0)
			{
				return PathDelimeter.ToString();
			}
			// Backslashes become slashes, so with remotePath "/site/" the name "img\a.png" gives
			// "/site/img/a.png"; with remotePath "/" the trim leaves "" and the result is
			// "/img/a.png".
			name = name.Replace('\\', PathDelimeter);
			if (name[0] == PathDelimeter)
			{
				return name;
			}
			return remotePath.TrimEnd(PathDelimeter) + PathDelimeter + name;
		}

		private string[] ReadList(string path)
		{
			ArrayList result = new ArrayList();
			using (FtpWebResponse response = GetResponse(CreateRequest(path, WebRequestMethods.Ftp.ListDirectory)))
			{
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						// Blank lines of the listing are dropped, so an empty folder yields an
						// empty array.
						if (line.Length > 0)
						{
							result.Add(line);
						}
					}
				}
			}
			return (string[])result.ToArray(typeof(string));
		}

		private FtpWebRequest CreateRequest(string path, string method)
		{
			UriBuilder uri = new UriBuilder(Uri.UriSchemeFtp, server, port, path);
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri.Uri);
			request.Method = method;
			request.Credentials = new NetworkCredential(userName, password);
			request.UseBinary = binaryMode;
			request.UsePassive = passiveMode;
			request.KeepAlive = true;
			request.Timeout = timeout;
			request.ReadWriteTimeout = timeout;
			// With no proxy the request goes straight to the server instead of through any proxy
			// the system has configured.
			request.Proxy = null;
			if (verboseDebugging)
			{
				Logger.Debug("{0} {1}", method, uri.Uri);
			}
			return request;
		}

		private static FtpWebResponse GetResponse(FtpWebRequest request)
		{
			return (FtpWebResponse)request.GetResponse();
		}

		#endregion
	}
}
