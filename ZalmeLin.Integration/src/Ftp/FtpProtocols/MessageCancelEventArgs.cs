using System.ComponentModel;

namespace ZalmeLin.Integration.Ftp.FtpProtocols
{
	/// <summary>
	/// Asks whether to go on after a failed transfer, telling what failed.
	/// </summary>
	public class MessageCancelEventArgs : CancelEventArgs
	{
		private string message;

		public MessageCancelEventArgs(string message)
		{
			this.message = message == null ? string.Empty : message;
		}

		public string Message
		{
			get { return message; }
		}
	}
}
