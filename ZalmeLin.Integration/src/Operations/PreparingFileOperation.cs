/*
 * Maps every file under the output folder to a path under the publish folder on the server and
 * records each in an XML journal with its MD5 hash and the status New. The collection and the
 * journal go into the property bag for later steps. Stopping ends the loop early, and whatever was
 * collected so far is still stored.
 */
using System;
using System.IO;
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Integration.Ftp;
using ZalmeLin.Integration.Ftp.Ftp;

namespace ZalmeLin.Integration.Operations
{
	/// <summary>
	/// Lists the files of the publish folder with their places on the server and builds the local
	/// synchronize journal: a file element with the server file name and the MD5 hash of each.
	/// </summary>
	public class PreparingFileOperation : AbstractUploadOperation
	{
		public PreparingFileOperation(IUploadOperationManager manager, string title, string message, double weight)
			: base(manager, title, message, weight)
		{
		}

		protected override void PerformOperation()
		{
			FtpConnectionSettings settings = (FtpConnectionSettings)PropertyBag["FtpConnectionSettings"];
			string serverFolder = FtpFileSynchronizer.MakeFtpRootPath(settings.FTPRoot + "/" + settings.PublishDirectory);
			// A full path ensures that the names GetFiles returns start with this exact prefix,
			// which the Substring below cuts off.
			string folder = Path.GetFullPath(OutputFolder);

			LocalFtpFileDataCollection files = new LocalFtpFileDataCollection();
			XmlDocument journal = new XmlDocument();
			journal.AppendChild(journal.CreateElement("synchronize"));

			string[] fileNames = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
			// An ordinal sort keeps the file and journal order the same between runs, whatever the
			// culture.
			Array.Sort(fileNames, StringComparer.Ordinal);
			for (int i = 0; i < fileNames.Length && !IsStopped; i++)
			{
				// For folder "C:\out" and file "C:\out\img\a.png" this gives "img/a.png";
				// TrimStart also copes with a folder that ends in a separator.
				string relativeName = fileNames[i].Substring(folder.Length).Replace(Path.DirectorySeparatorChar, '/').TrimStart('/');
				LocalFileFtpFileData data = new LocalFileFtpFileData(fileNames[i], serverFolder + "/" + relativeName);
				files.Add(data);

				XmlElement file = journal.CreateElement("file");
				file.SetAttribute("serverFileName", data.ServerFileName);
				file.SetAttribute("md5", data.GetMD5HashAsBase64String());
				file.SetAttribute("check", EnumFtpContentStatus.New.ToString());
				journal.DocumentElement.AppendChild(file);
				// Reports the count done out of the total, e.g. 3 of 10 after the third file.
				NotifyProgress(relativeName, i + 1, fileNames.Length);
			}

			PropertyBag["FilesToFTP"] = files;
			PropertyBag["LocalJournalFile"] = journal;
		}
	}
}
