namespace ZalmeLin.Integration.Ftp
{
	/// <summary>
	/// A file to publish: its place on the server and its data.
	/// </summary>
	public abstract class AbstractFtpFileData
	{
		private string serverFileName;

		protected AbstractFtpFileData(string serverFileName)
		{
			this.serverFileName = serverFileName;
		}

		/// <summary>
		/// Full name of the file on the server.
		/// </summary>
		public string ServerFileName
		{
			get { return serverFileName; }
		}

		public abstract long DataSize
		{
			get;
		}

		public abstract byte[] ToArray();
	}
}
