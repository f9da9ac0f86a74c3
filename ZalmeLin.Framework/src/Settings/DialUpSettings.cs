/*
 * Keeps dial-up preferences and drives a RAS connector created by reflection from a type name on
 * every use, so no connector is held between calls. Connect dials ConnectionName without checking
 * UseDialUp. DisconnectIfRequired hangs up only when both UseDialUp and HangUpAfterTransfer are
 * set.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.CommonUtils.DialUpConnection;

namespace ZalmeLin.Framework.Settings
{
	public class DialUpSettings : IDialUpSettings
	{
		#region IDialUpSettings Members

		private bool useDialUp, hangUpAfterTransfer;
		private string connectionName;

		public bool UseDialUp
		{
			get
			{
				return this.useDialUp;
			}
			set
			{
				this.useDialUp = value;
			}
		}

		public bool HangUpAfterTransfer
		{
			get
			{
				return this.hangUpAfterTransfer;
			}
			set
			{
				this.hangUpAfterTransfer = value;
			}
		}
		/// <summary>
		/// Название подключения имеющегося на данной машине
		/// </summary>
		public string ConnectionName
		{
			get
			{
				return this.connectionName;
			}
			set
			{
				this.connectionName = value;
			}
		}

		public string[] AvaliableConnections
		{
			get
			{
				// Each read creates a fresh connector to list the connections.
				IRasConnector connector = this.CreateRasConnector();
				return connector.Connections;
			}
		}

		#endregion

		public void DisconnectIfRequired()
		{
			if (this.UseDialUp && this.HangUpAfterTransfer)
			{
				IRasConnector connector = this.CreateRasConnector();
				connector.Disconnect();
			}
		}

		public void Connect()
		{
			IRasConnector connector = this.CreateRasConnector();
			connector.Connect(this.ConnectionName);
		}

		private IRasConnector CreateRasConnector()
		{
			// The result is cast to IRasConnector, so an object of another type throws
			// InvalidCastException.
			return (IRasConnector) ReflectionUtils.CreateObject("ZalmeLin.LogicManagement.InternetConnection.RasConnector");
		}
	}
}
