using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Xslt;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Integration.Ftp.FtpProtocols;

namespace ZalmeLin.Integration.Ftp.Ftp
{
	/// <summary>
	/// Publish the website to the web server.
	/// </summary>
	public class FtpFileSynchronizer : ZalmeLin.Framework.IFileSynchronizer
	{
		#region [Constructor]

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpFileSynchronizer"/> class.
		/// </summary>
		/// <param name="settings">The settings.</param>
		public FtpFileSynchronizer(FtpConnectionSettings settings)
			: this(settings.Server, settings.UserName, settings.Password, settings.Port, settings.Passive, settings.Timeout)
		{
			serverSynchronizeFolder = settings.FTPRoot;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpFileSynchronizer"/> class.
		/// </summary>
		/// <param name="serverName"></param>
		/// <param name="port"></param>
		/// <param name="passiveMode"></param>
		/// <param name="timeout"></param>
		/// <param name="serverFolder"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		public FtpFileSynchronizer(string serverName, string userName, string password, int port, bool passiveMode, int timeout, string serverFolder)
			: this(serverName, userName, password, port, passiveMode, timeout)
		{
			serverSynchronizeFolder = serverFolder;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpFileSynchronizer"/> class.
		/// </summary>
		/// <param name="serverName"></param>
		/// <param name="port"></param>
		/// <param name="passiveMode"></param>
		/// <param name="timeout"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		public FtpFileSynchronizer(string serverName, string userName, string password, int port, bool passiveMode, int timeout)
		{
			protocol = new EnterFtpProtocol();
			protocol.Server = serverName;
			protocol.UserName = userName;
			protocol.Password = password;
			protocol.Port = port;
			protocol.PassiveMode = passiveMode;
			protocol.BinaryMode = true;
			protocol.Timeout = timeout;
			protocol.PerformReconnect += new System.ComponentModel.CancelEventHandler(OnPerformReconnect);
			forceFtpUpload = false;
			ServerSynchronizeFolder = FtpFileSynchronizer.SynchronizeFolder;
		}

		#endregion [Constructor]

		#region [Interface methods]

		/// <summary>
		/// Occurs on web site synchronized.
		/// </summary>
		public event ZalmeLin.Framework.SynchronizedEventHandler Synchronized = null;

		/// <summary>
		/// Gets a value indicating whether this instance is in progress.
		/// </summary>
		/// <value><c>true</c> if this instance is in progress; otherwise, <c>false</c>.</value>
		public bool IsInProgress
		{
			get
			{
				bool b;
				lock(this)
				{
					b = taskInProgess;
				}
				return b;
			}
		}

		/// <summary>
		/// Shared FTP folder, where to publish website.
		/// </summary>
		public string ServerSynchronizeFolder
		{
			get
			{
				return serverSynchronizeFolder;
			}
			set
			{
				serverSynchronizeFolder = value;
			}
		}

		/// <summary>
		/// Publication phase only. if check set to 	FtpWebSynchronizer coherent mode;
		/// If reset, then web site upload with out read data about already uploaded fils.
		/// </summary>
		public bool ForceUpload
		{
			get
			{
				return forceFtpUpload;
			}
			set
			{
				forceFtpUpload = value;
			}
		}

		/// <summary>
		/// Represent CURRENT_FTP_SYNCHRONIZATION file XMLDocument
		/// </summary>
		/// <value>The local journal file.</value>
		public XmlDocument LocalJournalFile
		{
			get
			{
				return xdocLocalJournalFile;
			}
			set
			{
				xdocLocalJournalFile = value;
			}
		}

		/// <summary>
		/// Represent files, that shall upload to Ftp server
		/// </summary>
		/// <value>The files to FTP.</value>
		public LocalFtpFileDataCollection FilesToFTP
		{
			get
			{
				return fileNameToFtpData;
			}
			set
			{
				fileNameToFtpData = value;
			}
		}

		/// <summary>
		/// Set connector allow you work throught HTTP
		/// </summary>
		/// <param name="connector"></param>
		public void SetConnector(ZalmeLin.Framework.CommonUtils.IInternetConnector connector)
		{
			protocol.Connector = connector;
		}

		/// <summary>
		/// Initializes the synchronizer.
		/// </summary>
		public void Initialiaze()
		{
			if (this.IsInProgress)
			{
				throw new SynchronizerInProgressException();
			}

			fileNameToFtpData = new LocalFtpFileDataCollection();
		}

		/// <summary>
		/// Cancels this synchronization process.
		/// </summary>
		public void Cancel()
		{
			OnFtpSynchronized("Canceling", 1.0);
			lock (this)
			{
				taskInProgess = false;
			}

			CloseFTPConnection();
		}

		/// <summary>
		/// Closes the FTP connection.
		/// </summary>
		void CloseFTPConnection()
		{
			Logger.Info("CloseFTPConnection started.");

			try
			{
				if (protocol != null)
				{
					protocol.Close();
				}
			}
			catch (Exception exc)
			{
				Logger.WarnException("CloseFTPConnection. Try close ftp connection", exc);
			}

			Logger.Info("CloseFTPConnection OK.");
		}

		/// <summary>
		/// Gets the difference between jornals.
		/// </summary>
		/// <param name="serverJournalFile">The latest server journal file.</param>
		/// <param name="localJournalFile">The latest journal file.</param>
		/// <returns></returns>
		XmlDocument GetDifferenceBetweenJornals(XmlDocument serverJournalFile, XmlDocument localJournalFile)
		{
			Logger.Info("GetDifferenceBetweenJornals. Get difference between synchronize jornals [If latest journal is empty all files mark as new]");
			IXsltTransformArg[] args = null;
			XmlDocument differenceResult = new XmlDocument();
			if (serverJournalFile == null)
				serverJournalFile = new XmlDocument();
			XmlDocument xdocCompare = new XmlDocument();
			xdocCompare.Load(FileUtils.RequireAttachedFile(this.GetType(), "ZalmeLin.Integration.Ftp.compare.xslt"));
			args = new IXsltTransformArg[] {
				new XsltTransformParam("comparison-file", serverJournalFile.CreateNavigator().Select("/"))
			};
			differenceResult.LoadXml(XsltTransformHelper.Transform(localJournalFile, xdocCompare, null, args));
			if (IsInProgress == false)
				return differenceResult;

			FTPFileSynchronizerPointer singeltone = FTPFileSynchronizerPointer.GetActiveInstance();
			string serverSynchronizerId = FileUtils.ComputeHashMD5(serverJournalFile.OuterXml);
			string localSynchronizerId = FileUtils.ComputeHashMD5(localJournalFile.OuterXml);
			if (singeltone.IsBreakSynchronize(localSynchronizerId, serverSynchronizerId))
			{
				XmlNodeList nodesToUpdate = differenceResult.SelectNodes(FtpFileSynchronizer.XPathFiles);
				foreach (XmlNode node in nodesToUpdate)
				{
					node.Attributes["check"].Value = EnumFtpContentStatus.Identity.ToString();
					string fileNameInPointer = Convert.ToString(node.Attributes["serverFileName"].Value);
					string serverHashInPointer = Convert.ToString(node.Attributes["md5"].Value);
					if (singeltone.IsEqual(fileNameInPointer, serverHashInPointer) || IsInProgress == false)
						break;
				}
			}
			else
				singeltone.RegisterPoiner(localSynchronizerId, serverSynchronizerId);
			Logger.Info("GetDifferenceBetweenJornals. OK");
			return differenceResult;
		}

		/// <summary>
		/// Download latest synchronize journal from FTP server
		/// </summary>
		/// <returns></returns>
		protected XmlDocument DownloadServerSynchronizeFile()
		{
			Logger.Info("DownloadServerSynchronizeFile. Download latest synchronize log journal");
			XmlDocument xdocSynchronizeFile = new XmlDocument();
			bool isBinMode = protocol.BinaryMode;
			StreamReader readedStream = null;

			using (MemoryStream destination = new MemoryStream())
			{
				try
				{
					if (FileExists(protocol, ServerSynchronizeFolder + "/" + FtpFileSynchronizer.SynchronizeFileName))
					{
						protocol.BinaryMode = false;
						protocol.Download(FtpFileSynchronizer.SynchronizeFileName, destination);
						Encoding enc = Encoding.UTF8;
						xdocSynchronizeFile.LoadXml(enc.GetString(destination.ToArray()));
					}
					Logger.Info("DownloadServerSynchronizeFile. OK");
				}
				catch (Exception exc)
				{
					Logger.WarnException("DownloadServerSynchronizeFile. File not exists", exc);
					protocol.Login();
				}
				finally
				{
					if (readedStream != null)
						readedStream.Close();
					if (destination != null)
						destination.Close();
				}
			}
			protocol.BinaryMode = isBinMode;
			return xdocSynchronizeFile;
		}

		/// <summary>
		/// Upload synchronize jornal to FTP server
		/// </summary>
		/// <param name="xdocSynchronizeFile">The XML doc.</param>
		protected void UploadSynchronizeFile(XmlDocument xdocSynchronizeFile)
		{
			Logger.Info("UploadSynchronizeFile. Upload new journal to FTP server");

			byte[] resContent = new byte[0];
			using (MemoryStream mStream = new MemoryStream())
			{
				xdocSynchronizeFile.Save(mStream);
				mStream.Seek(0, SeekOrigin.Begin);
				resContent = mStream.ToArray();
				mStream.Close();
			}

			SyncnhronizeFile(protocol, string.Format("{0}/{1}", ServerSynchronizeFolder, FtpFileSynchronizer.SynchronizeFileName), resContent, false);
			Logger.Info("UploadSynchronizeFile. OK");
		}

		/// <summary>
		/// Calculates the size of checks the diff between cache file and synchronization log and.
		/// </summary>
		/// <param name="xdocDifferenceBetweenFiles"></param>
		/// <returns></returns>
		long GetTotalTransferBytes(XmlDocument xdocDifferenceBetweenFiles)
		{
			OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileChecking_File"), ""), 0.15);
			double percentum = 0.0D;
			long totalSum = 0;
			Hashtable htFolderFiles = new Hashtable();
			XmlNodeList files = null;
			Logger.Info("GetTotalTransferBytes. Start determinate total sum bytes and files to update");

			files = xdocDifferenceBetweenFiles.SelectNodes(FtpFileSynchronizer.XPathFiles);
			for (int i = 0; i < files.Count; i++)
			{
				XmlNode fileNode = files[i];
				string serverFileName = Convert.ToString(fileNode.Attributes["serverFileName"].Value);
				string folderName = GetFTPFolderByFullFileName(serverFileName);
				percentum = 0.15 + 0.1 * (i == 0 ? 0 : (double)(i - 1) / files.Count);
				OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileChecking_File"), serverFileName), percentum);

				AbstractFtpFileData data = fileNameToFtpData.FindServer(serverFileName);
				if (IsInProgress == false)
					break;

				if (data != null)
				{
					EnumFtpContentStatus checkResult = (EnumFtpContentStatus)Enum.Parse(typeof(EnumFtpContentStatus), Convert.ToString(fileNode.Attributes["check"].Value));
					if (htFolderFiles.ContainsKey(folderName) == false)
					{
						Logger.Info("SynchronizeFiles. Get files for folder " + folderName);
						ArrayList arr = new ArrayList();
						if ((this.ForceUpload == false) &&
							(DirectoryExists(protocol, folderName)))
							arr = DirectoryList(protocol, folderName);
						htFolderFiles.Add(folderName, arr);
					}

					switch (checkResult)
					{
						case EnumFtpContentStatus.Identity:
							if (((ArrayList)htFolderFiles[folderName]).IndexOf(GetFTPFileNameByFullFileName(serverFileName).ToLower()) < 0)
							{
								fileNode.Attributes["check"].Value = EnumFtpContentStatus.New.ToString();
								Logger.Info(string.Format("SynchronizeFiles. File {0} - not exists", serverFileName));
							}
							else
							{
								Logger.Info(string.Format("SynchronizeFiles. File {0} - identical", serverFileName));
								continue;
							}
							break;
						case EnumFtpContentStatus.Modify:
							break;
						case EnumFtpContentStatus.New:
							break;
						default:
							continue;
					}
					totalSum += data.DataSize;
					Logger.Info(string.Format("SynchronizeFiles. File {0} - modify/new", serverFileName));
				}
				percentum = 0.15 + 0.1 * (i == 0 ? 0 : (double)(i) / files.Count);
				OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileChecking_File"), serverFileName), percentum);
			}
			Logger.Info("GetTotalTransferBytes. Ok");
			return totalSum;
		}

		/// <summary>
		/// Synchronizes the files.
		/// </summary>
		/// <param name="xdocDifferenceBetweenFiles">The difference between FTP files.</param>
		/// <param name="totalDataSize">Total size of the data.</param>
		void SynchronizeFiles(XmlDocument xdocDifferenceBetweenFiles, long totalDataSize)
		{
			double percentum = 0.0D;
			long trasferedBytes = 0;
			string strMessage = string.Empty;
			EnumFtpContentStatus checkResult = EnumFtpContentStatus.New;
			Logger.Info("SynchronizeFiles. Start upload data");

			XmlNodeList files = xdocDifferenceBetweenFiles.SelectNodes(FtpFileSynchronizer.XPathFiles);
			for (int i = 0; i < files.Count; i++)
			{
				XmlNode fileNode = files[i];
				string serverFileName = Convert.ToString(fileNode.Attributes["serverFileName"].Value);
				checkResult = (EnumFtpContentStatus)Enum.Parse(typeof(EnumFtpContentStatus), Convert.ToString(fileNode.Attributes["check"].Value));
				if (IsInProgress == false)
					break;

				switch (checkResult)
				{
					case EnumFtpContentStatus.Identity:
						strMessage = string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileSynchronizer_FileSkip"), serverFileName);
						break;
					case EnumFtpContentStatus.Delete:
						strMessage = string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileSynchronizer_FileDelete"), serverFileName);
						break;
					default:
						strMessage = string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileSynchronizer_File"), serverFileName);
						break;
				}

				OnFtpSynchronized(strMessage, 0.25 + 0.65 * percentum);
				switch (checkResult)
				{
					case EnumFtpContentStatus.Identity:
						Logger.Info("SynchronizeFiles. Skip: " + serverFileName);
						break;
					case EnumFtpContentStatus.Delete:
						DeleteFile(protocol, serverFileName, true);
						break;
					default:
						AbstractFtpFileData data = null;
						data = fileNameToFtpData.FindServer(serverFileName);
						trasferedBytes += data.DataSize;
						SyncnhronizeFile(protocol, data.ServerFileName, data.ToArray(), false);
						FTPFileSynchronizerPointer.GetActiveInstance().SaveCurrentPoint(fileNameToFtpData.FindServer(serverFileName));
						break;
				}

				if (totalDataSize != 0)
					percentum = (double)trasferedBytes / totalDataSize;
				else
					percentum = (double)i / files.Count;
				OnFtpSynchronized(strMessage, 0.25 + 0.65 * percentum);
			}
			OnFtpSynchronized(strMessage, 0.9);
		}

		#endregion

		#region [Implementation methods]

		/// <summary>
		/// Process of synchronize files between FTP server and local project directory
		/// </summary>
		public void Start()
		{
			XmlDocument xdocLatestSynchronizeFile = null;
			XmlDocument differenceResult = null;
			try
			{
				lock (this)
				{
					taskInProgess = true;
				}
				if (this.IsInProgress == false)
					return;

				FTPFileSynchronizerPointer singeltone = FTPFileSynchronizerPointer.GetActiveInstance();
				Logger.Info("SynchronizeProcImpl. *********************************************************************");
				Logger.Info("SynchronizeProcImpl. Start");
				Logger.Info("SynchronizeProcImpl. Server: " + protocol.Server);
				Logger.Info("SynchronizeProcImpl. Port: " + protocol.Port.ToString());
				Logger.Info("SynchronizeProcImpl. Mode: " + (protocol.PassiveMode ? "PASSIVE" : "ACTIVE"));
				Logger.Info("SynchronizeProcImpl. Timeout: " + protocol.Timeout.ToString());
				Logger.Info("SynchronizeProcImpl. FTPRoot: " + ServerSynchronizeFolder);
				Logger.Info("SynchronizeProcImpl. UserName: " + protocol.UserName);

				OnFtpSynchronized("Connecting to the publishing server...", 0.0);
				protocol.Login();
				OnFtpSynchronized("Connecting to the publishing server...", 0.05);
				if (this.IsInProgress == false)
					return;

				if (ForceUpload == false)
				{
					OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileDownloading_File"), FtpFileSynchronizer.SynchronizeFileName), 0.05);
					xdocLatestSynchronizeFile = DownloadServerSynchronizeFile();
					if (this.IsInProgress == false)
						return;

					differenceResult = GetDifferenceBetweenJornals(xdocLatestSynchronizeFile, this.xdocLocalJournalFile);
					OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileDownloading_File"), FtpFileSynchronizer.SynchronizeFileName), 0.15);
					if (this.IsInProgress == false)
						return;
				}
				else
				{
					Logger.Info("SynchronizeProcImpl. Skip download latest synchronize log journal");
					differenceResult = this.xdocLocalJournalFile;
				}

				long totalChangedBytes = GetTotalTransferBytes(differenceResult);
				SynchronizeFiles(differenceResult, totalChangedBytes);
				if (this.IsInProgress == false)
					return;

				OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileSynchronizer_File"), FtpFileSynchronizer.SynchronizeFileName), 0.9);
				UploadSynchronizeFile(this.xdocLocalJournalFile);
				OnFtpSynchronized(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#FtpFileSynchronizer_File"), FtpFileSynchronizer.SynchronizeFileName), 1.0);
				if (this.IsInProgress == false)
					return;

				singeltone.ClosePointer();
				xdocLatestSynchronizeFile = null;//Help to GC
				this.xdocLocalJournalFile = null;//Help to GC
				differenceResult = null;//Help to GC
				Logger.Info("SynchronizeProcImpl. OK");
			}
			catch (Exception exc)
			{
				Logger.WarnException("SynchronizeProcImpl. Failed", exc);
				if (exc is SocketException)
					throw new NetworkException(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "#cannot_connect"), exc.Message + "."));
				else
					throw;
			}
			finally
			{
				lock (this)
				{
					taskInProgess = false;
				}
				CloseFTPConnection();
			}
		}

		/// <summary>
		/// Gets the remote Ftp Folder (FTPRootFolder).
		/// </summary>
		/// <param name="serverFileName">Full file name on FTP server</param>
		/// <returns></returns>
		protected static string GetFTPFolderByFullFileName(string serverFileName)
		{
			string fileName = string.Empty;
			string folderName = string.Empty;
			Logger.Info("GetFTPFolderByFullFileName. " + serverFileName);
			fileName = GetFTPFileNameByFullFileName(serverFileName);
			if ((ObjectUtils.IsEmpty(fileName) == false) &&
				(serverFileName.Length - fileName.Length - 1) > 0)
				folderName = serverFileName.Substring(0, serverFileName.Length - fileName.Length - 1);
			Logger.Info("GetFTPFolderByFullFileName. " + fileName);
			return folderName;
		}


		/// <summary>
		/// Gets the name of the Ftp file with out folder.
		/// </summary>
		/// <param name="serverFileName">Full file name on FTP server</param>
		/// <returns></returns>
		protected static string GetFTPFileNameByFullFileName(string serverFileName)
		{
			string[] oFolders = null;
			string oFileName = serverFileName;

			oFolders = serverFileName.Split(PathDelimeters);
			if (oFolders != null && oFolders.Length > 0)
				oFileName = oFolders[oFolders.Length - 1];
			return oFileName;
		}

		/// <summary>
		/// Synchronize file on FTP server. Upload/Download from FTP server to local project storage
		/// </summary>
		/// <param name="protocol">FTP protocol</param>
		/// <param name="serverFileName">File name.</param>
		/// <param name="data">The file data.</param>
		/// <param name="resume">In resume mode FTP server send files that already exists on server.</param>
		protected static void SyncnhronizeFile(ISimpleFtpProtocol protocol, string serverFileName, byte[] data, bool resume)
		{
			string fileName = GetFTPFileNameByFullFileName(serverFileName);
			string folderName = GetFTPFolderByFullFileName(serverFileName);
			GotoFolder(protocol, folderName);
			Logger.Info("Try upload: " + fileName);
			protocol.Upload(fileName, data, resume);
			Logger.Info("upload: OK");
		}

		/// <summary>
		/// Synchronize file on FTP server. Delete file from FTP server by full loal file name
		/// </summary>
		/// <param name="protocol">FTP protocol</param>
		/// <param name="serverFileName">File name.</param>
		/// <param name="resume">In resume mode FTP server send files that already exists on server.</param>
		protected static void DeleteFile(ISimpleFtpProtocol protocol, string serverFileName, bool resume)
		{
			string fileName = GetFTPFileNameByFullFileName(serverFileName);
			string folderName = GetFTPFolderByFullFileName(serverFileName);
			GotoFolder(protocol, folderName);
			Logger.Info("Try delete: " + fileName);
			protocol.Delete(fileName);
			Logger.Info("delete: OK");
		}

		/// <summary>
		/// Determines whether [file exists] [the specified protocol].
		/// </summary>
		/// <param name="protocol">The FTP protocol.</param>
		/// <param name="serverFullFileName">Full name of the server file.</param>
		/// <returns><c>true</c> if [file exists] [the specified protocol]; otherwise, <c>false</c>.</returns>
		protected static bool FileExists(ISimpleFtpProtocol protocol, string serverFullFileName)
		{
			bool res = false;
			string serverFileName = GetFTPFileNameByFullFileName(serverFullFileName);
			string serverFolderName = GetFTPFolderByFullFileName(serverFullFileName);
			Logger.Info("Try find: {0}", serverFileName);
			try
			{
				GotoFolder(protocol, serverFolderName);
				res = protocol.FileExists(serverFileName, serverFileName);
			}
			catch (Exception exc)
			{
				Logger.WarnException("FtpFileSynchronizer.FileExists", exc);
			}
			Logger.Info("find: OK");
			return res;
		}

		/// <summary>
		/// Directories the list.
		/// </summary>
		/// <param name="protocol">The protocol.</param>
		/// <param name="dirName">Name of the dir.</param>
		/// <returns></returns>
		protected ArrayList DirectoryList(ISimpleFtpProtocol protocol, string dirName)
		{
			Logger.Info(string.Format("DirectoryList started {0}", dirName));
			ArrayList result = new ArrayList();
			try
			{
				string[] fileList = null;
				fileList = protocol.List(dirName);
				if (fileList != null && fileList.Length > 0)
				{
					for (int i = 0; i < fileList.Length; i++)
						fileList[i] = fileList[i].ToLower();
					result = new ArrayList(fileList);
				}
			}
			catch (Exception exc)
			{
				Logger.WarnException("DirectoryList. skip exception.", exc);
			}
			Logger.Info("DirectoryList Ok.");
			return result;
		}

		/// <summary>
		/// Determines whether [is directory exists] [the specified protocol].
		/// </summary>
		/// <param name="protocol">The protocol.</param>
		/// <param name="serverFolderName">Name of the server folder.</param>
		/// <returns><c>true</c> if [is directory exists] [the specified protocol]; otherwise, <c>false</c>.</returns>
		protected static bool DirectoryExists(ISimpleFtpProtocol protocol, string serverFolderName)
		{
			Logger.Info("DirectoryExists {0}", serverFolderName);
			bool res = protocol.DirectoryExists(serverFolderName);
			Logger.Info(string.Format("DirectoryExists: {0}", (res ? "Ok" : "False")));
			return res;
		}

		/// <summary>
		/// Go to folder on Ftp server
		/// </summary>
		/// <param name="protocol">FTP protocol</param>
		/// <param name="folder">Server folder name</param>
		protected static void GotoFolder(ISimpleFtpProtocol protocol, string folder)
		{
			try
			{
				Logger.Info("Try go to: " + folder);
				protocol.ChangeDirectory(folder);
				Logger.Info("change folder: OK");
			}
			catch (Exception exc)
			{
				Logger.InfoException("[GotoFolder]. ChangeDirectory", exc);

				if (ExceptionUtils.IsThreadAbortException(exc) || (!EnterFtpProtocol.IsFilteredException(exc)))
					throw;

				try
				{
					protocol.Login();
				}
				catch (Exception excLogin)
				{
					Logger.InfoException("[GotoFolder]. ResoreConnection. ", excLogin);
					throw new InfoException(ZalmeLin.Framework.ResourceMgr.GetRS(typeof(FtpFileSynchronizer), "#gotofolder_ftpconnection_failed"));
				}

				string path = string.Empty;
				string[] folders = null;
				folders = folder.Replace("\\", EnterFtpProtocol.PathDelimeter.ToString()).Split(PathDelimeters);
				if (folders == null || folders.Length <= 0)
				{
					Logger.Warn("[GotoFolder]. FTPPath is not valid: " + folder);
					throw new InfoException(
						string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(typeof(FtpFileSynchronizer), "#gotofolder_ftppath_failed"), folder)
						);
				}

				try
				{
					path = folders[0];
					protocol.ChangeDirectory(path);
					for (int i = 1; i < folders.Length; i++)
					{
						string newFolderName = folders[i];
						if (!newFolderName.Equals(string.Empty))
						{
							if (path.Equals(string.Empty) || (!(path.EndsWith(EnterFtpProtocol.PathDelimeter.ToString()))))
								path += EnterFtpProtocol.PathDelimeter.ToString();
							path += newFolderName;

							if (protocol.DirectoryExists(path) == false)
								protocol.MakeDir(newFolderName);

							protocol.ChangeDirectory(path);
						}
					}
				}
				catch (Exception exc1)
				{
					Logger.InfoException("[GotoFolder]. ChangeDirectory to " + path, exc1);
					throw new InfoException(string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(typeof(FtpFileSynchronizer), "#gotofolder_setfolder_failed"), path));
				}
				Logger.Info("ex. change folder: OK");
			}
		}

		/// <summary>
		/// Makes the FTP root path.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public static string MakeFtpRootPath(string path)
		{
			string folder = "";
			string[] folders = path.Split(FtpFileSynchronizer.PathDelimeters);
			foreach (string subFolder in folders)
			{
				if (subFolder.Length != 0) 
					folder += FtpFileSynchronizer.UnifyPathDelimeter + subFolder;
			}
			return folder;
		}

		void OnPerformReconnect(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Logger.Info("protocol_PerformReconnect started.");

			string strMessage = string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "transfer_failed"), ".");
			if (e is MessageCancelEventArgs)
			{
				MessageCancelEventArgs checkE = (MessageCancelEventArgs)e;
				strMessage = checkE.Message;
				if (strMessage.Length > 0)
				{
					strMessage = ": " + strMessage + (strMessage.Trim().EndsWith(".") ? "" : ".");
					strMessage = string.Format(ZalmeLin.Framework.ResourceMgr.GetRS(this.GetType(), "transfer_failed"), strMessage);
				}
			}

			e.Cancel = (DialogUtils.ShowYesNoDialog(strMessage) != System.Windows.Forms.DialogResult.Yes);
			if (e.Cancel)
			{
				Logger.Info("protocol_PerformReconnect. User cancel upload operation.");
				throw new PlannedException("User cancel restore connection.");
			}
			Logger.Info("protocol_PerformReconnect. Ok.");
		}

		/// <summary>
		/// Raises the on web site synchronized event.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="progress">The progress.</param>
		protected void OnFtpSynchronized(string message, double progress)
		{
			SynchronizeEventArgs args = new SynchronizeEventArgs();
			if (Synchronized != null)
			{
				args.Message = message;
				args.Progress = progress;
				Synchronized(this, args);
			}
		}

		#endregion


		#region [Private constants]

		/* WARNING: Critical parameters */
		static readonly string SynchronizeFolder = "/public_html";
		static readonly string SynchronizeFileName = "synchronize.xml";

		/// <summary>
		/// XPath to file node in xml jornal
		/// </summary>
		static readonly string XPathFiles = "//file";

		#endregion [Private constants]

		#region [Private static]

		static NLog.Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(typeof(FtpFileSynchronizer));

		static readonly char[] PathDelimeters = new char[] { '/', '\\' };
		static readonly string UnifyPathDelimeter = "/";
		#endregion [Private static]

		#region [Private fields]

		/// <summary>
		/// The server synchronize folder.
		/// </summary>
		private string serverSynchronizeFolder;

		/// <summary>
		/// Protocol process.
		/// </summary>
		ISimpleFtpProtocol protocol;

		/// <summary>
		/// Map from file name to ftp data
		/// </summary>
		LocalFtpFileDataCollection fileNameToFtpData;

		/// <summary>
		/// Is synchronizer in progress.
		/// </summary>
		bool taskInProgess = false;

		/// <summary>
		/// Mode value.
		/// </summary>
		bool forceFtpUpload = false;

		/// <summary>
		/// Journal to current synchronization process
		/// </summary>
		XmlDocument xdocLocalJournalFile;
		#endregion
	}

	/// <summary>
	/// FTP synchronize point that would like to remember last uploaded file 
	/// </summary>
	public class FTPFileSynchronizerPointer
	{
		/// <summary>
		/// Singeltone instance
		/// </summary>
		private static FTPFileSynchronizerPointer singeltone = null;

		/// <summary>
		/// Get active synchronize point. Return old point if server synchronize id are not equals with pointer.ServersSynchronizeId
		/// </summary>
		/// <returns></returns>
		public static FTPFileSynchronizerPointer GetActiveInstance()
		{
			if (singeltone == null)
			{
				singeltone = new FTPFileSynchronizerPointer();
				singeltone.OpenPointer();
			}
			return singeltone;
		}

		/// <summary>
		/// Determines whether [is break synchronize] [the specified local id].
		/// </summary>
		/// <param name="localId">The local id.</param>
		/// <param name="serversId">The servers id.</param>
		/// <returns><c>true</c> if [is break synchronize] [the specified local id]; otherwise, <c>false</c>.</returns>
		public bool IsBreakSynchronize(string localId, string serversId)
		{
			bool result = false;
			if ((result = this.localsSynchronizeId.Equals(localId)) && (this.serversSynchronizeId != string.Empty))
				result = this.serversSynchronizeId.Equals(serversId);
			return result;
		}

		/// <summary>
		/// Save last synchronized file
		/// </summary>
		/// <param name="file">The file to FTP.</param>
		public void SaveCurrentPoint(LocalFileFtpFileData file)
		{
			this.fileName = file.ServerFileName;
			this.fileMD5 = file.GetMD5HashAsBase64String();
		}

		/// <summary>
		/// Determine differnce between file
		/// </summary>
		/// <param name="filename">Name of file from network.</param>
		/// <param name="filemd5">The file MD5 hash from network.</param>
		/// <returns></returns>
		public bool IsEqual(string filename, string filemd5)
		{
			return string.Compare(Convert.ToString(fileName), Convert.ToString(filename), true) == 0 &&
				this.fileMD5 == filemd5;
		}

		/// <summary>
		/// Server synchronize id. To define new synchronize process
		/// </summary>
		/// <value>The servers synchronize id.</value>
		public string ServersSynchronizeId
		{
			get { return serversSynchronizeId; }
			set { serversSynchronizeId = value; }
		}

		/// <summary>
		/// Last synchronized file 
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		/// <summary>
		/// Last synchronized file hash
		/// </summary>
		/// <value>The file MD5.</value>
		public string FileMD5
		{
			get
			{
				return fileMD5;
			}
			set
			{
				fileMD5 = value;
			}
		}


		/// <summary>
		/// Server synchronize id. To define new synchronize process
		/// </summary>
		/// <value>The servers synchronize id.</value>
		public string LocalsSynchronizeId
		{
			get { return localsSynchronizeId; }
			set { localsSynchronizeId = value; }
		}

		private void OpenPointer()
		{

		}

		/// <summary>
		/// Closes the pointer.
		/// </summary>
		public void ClosePointer()
		{
			this.fileName = fileMD5 = localsSynchronizeId = string.Empty;
		}

		/// <summary>
		/// Registers the pointer.
		/// </summary>
		/// <param name="localId">The local id.</param>
		/// <param name="serverId">The server id.</param>
		public void RegisterPoiner(string localId, string serverId)
		{
			this.serversSynchronizeId = serverId;
			this.localsSynchronizeId = localId;
		}

		string serversSynchronizeId = string.Empty;
		string fileName = string.Empty;
		string fileMD5 = string.Empty;
		string localsSynchronizeId = string.Empty;
	}
}
