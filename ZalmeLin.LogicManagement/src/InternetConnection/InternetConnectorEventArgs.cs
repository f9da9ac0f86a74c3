using System;

namespace ZalmeLin.LogicManagement.InternetConnection
{
	/// <summary>
	/// Arguments of the InternetConnectorEventHandler events.
	/// </summary>
	public class InternetConnectorEventArgs : EventArgs
	{
		public InternetConnectorEventArgs()
		{
		}
	}
}
