/*
 * Stands for one local file to publish; its size and bytes are read from disk on each call, so
 * they reflect the file at that moment.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ZalmeLin.Integration.Ftp
{
	/// <summary>
	/// A file to publish that is read from a local file.
	/// </summary>
	public class LocalFileFtpFileData : AbstractFtpFileData
	{
		private string localFileName;

		public LocalFileFtpFileData(string localFileName, string serverFileName) : base(serverFileName)
		{
			this.localFileName = localFileName;
		}

		public override long DataSize
		{
			get { return new FileInfo(localFileName).Length; }
		}

		public override byte[] ToArray()
		{
			return File.ReadAllBytes(localFileName);
		}

		/// <summary>
		/// Reads the whole file into memory; the 16-byte MD5 digest becomes a 24-character Base64
		/// string.
		/// </summary>
		public string GetMD5HashAsBase64String()
		{
			using (MD5 md5 = MD5.Create())
			{
				return Convert.ToBase64String(md5.ComputeHash(ToArray()));
			}
		}
	}
}
