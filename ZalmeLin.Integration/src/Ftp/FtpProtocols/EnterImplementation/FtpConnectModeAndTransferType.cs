namespace ZalmeLin.Integration.Ftp.FtpProtocols.EnterImplementation
{
	/// <summary>
	/// Enumerates for use with the FTPSession currently relating to the FTP connection.
	/// </summary>
	public enum FTPConnectMode
		//Enumeration for setting the type of connection.
	{
		ACTIVE = 1,
		PASV = 2
	};

	public enum FTPTransferType
		//Enumeration for setting the type of transfer
	{
		ASCII = 1,
		BINARY = 2
	};
}
