// Plain stand-in: the dial-up (RAS) service of Windows does not exist under Mono on Linux, so this
// connector knows no dial-up connections and connecting or hanging up does nothing. Created by name
// by DialUpSettings.
using System;
using ZalmeLin.Framework.CommonUtils.DialUpConnection;

namespace ZalmeLin.LogicManagement.InternetConnection
{
	/// <summary>
	/// Dial-up connections of this machine.
	/// </summary>
	public class RasConnector : IRasConnector
	{
		private string connectionName = string.Empty;

		public RasConnector()
		{
		}

		public string ConnectionName
		{
			get { return connectionName; }
		}

		public string[] Connections
		{
			get { return new string[0]; }
		}

		public void Connect(string connection)
		{
		}

		public void Disconnect()
		{
		}
	}
}
