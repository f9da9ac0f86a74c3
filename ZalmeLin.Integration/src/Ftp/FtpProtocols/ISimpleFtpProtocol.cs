using System.ComponentModel;
using System.IO;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Ftp.FtpProtocols
{
	public interface ISimpleFtpProtocol
	{
		event CancelEventHandler PerformReconnect;

		bool VerboseDebugging{get;set;}

		int Port{get;set;}
		int Timeout{get;set;}
		string Server{get;set;}
		string RemotePath{get;set;}
		string UserName{get;set;}
		string Password{get;set;}

		IInternetConnector Connector{get;set;}

		bool BinaryMode{get; set;}

		/// <summary>
		/// Logs on to a remote FTP server as the specified user with the specified 
		/// password. Individual FTP implementations may have different requirements 
		/// for logging on, such as connection setup or server login.
		/// </summary>
		void Login();

		/// <summary>
		/// Logs off the remote server and closes the ftp connection.
		/// </summary>
		void Close();

		/// <summary>
		/// Creates a directory on the server.
		/// </summary>
		/// <param name="dirName">Directory name.</param>
		void MakeDir(string dirName);

		/// <summary>
		/// Deletes a directory on the server.
		/// </summary>
		/// <param name="dirName">Directory name.</param>
		void DeleteDir(string dirName);
		
		/// <summary>
		/// Changes the current 'active' directory.
		/// </summary>
		/// <param name="dirName">Directory name.</param>
		void ChangeDirectory(string dirName);

		bool DirectoryExists(string dirName);
		
		/// <summary>
		/// Uploads a file to the ftp server.
		/// </summary>
		/// <param name="serverFileName">File to create on the server.</param>
		/// <param name="data">Data to write to the file.</param>
		/// <param name="resume">Write at end of file if true</param>
		void Upload(string serverFileName, byte[] data, bool resume);
		
		/// <summary>
		/// Downloads a file from the FTP server.
		/// </summary>
		/// <param name="serverFileName">Path/name of file on the server.</param>
		/// <param name="localFileName">Name of local file to write. If empty same as server file name.</param>
		void Download(string serverFileName, string localFileName);

		void Download(string serverFileName, Stream destination);

		/// <summary>
		/// Deletes a file on the server.
		/// </summary>
		/// <param name="serverFileName">Path and name of file to delete</param>
		void Delete(string serverFileName);

		bool PassiveMode{get;set;}

		/// <summary>
		/// Returns a list of directory and file names as a string array.
		/// </summary>
		/// <param name="mask">*.ext or *.* or * will get all files and directories</param>
		/// <returns>File and directory names all in one string array. Directory names end in "/".</returns>
		string[] List(string mask);

		bool FileExists(string mask, string filename);

		bool FtpEntityExists(string mask, string filename, bool onlyName, bool getFullInfo);
	}
}
