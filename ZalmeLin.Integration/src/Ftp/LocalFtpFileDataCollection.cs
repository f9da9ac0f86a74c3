using System;
using System.Collections;

namespace ZalmeLin.Integration.Ftp
{
	/// <summary>
	/// The local files to publish, found by their names on the server.
	/// </summary>
	public class LocalFtpFileDataCollection
	{
		private Hashtable files = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public void Add(LocalFileFtpFileData data)
		{
			files[data.ServerFileName] = data;
		}

		public LocalFileFtpFileData FindServer(string serverFileName)
		{
			return (LocalFileFtpFileData)files[serverFileName];
		}
	}
}
