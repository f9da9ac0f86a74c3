/*
 * Routes the program's network access through the user's connection settings. CreateWebRequest
 * attaches the configured proxy. CheckSettings dials up when dial-up is enabled and no network is
 * available. CloseConnection, and Dispose through it, hangs up only when ActionCloseBehavior is
 * AlwaysClose. None of these members keep connection settings themselves: each reads them from the
 * user settings when it runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.LogicManagement.InternetConnection
{
	#region Delegates

	public delegate void InternetConnectorEventHandler(object sender, InternetConnectorEventArgs e);

	#endregion

	#region ProxyStates

	/// <summary>
	/// Enum for proxy autentification states.
	/// </summary>
	public enum ProxyStates
	{
		Ok,
		ProxyNotFound,
		ProxyAuthenticationRequired,
		ProxyNeeded,
		InvalidProxyUri
	}

	#endregion

	/// <summary>
	/// Opens the way to the Internet for the program's network actions: web requests go through the
	/// proxy of the user's connection settings, and a dial-up connection is made and hung up as those
	/// settings say. Created by name by InternetConnectionUtils.
	/// </summary>
	public class InternetConnector : IInternetConnector
	{
		private InternetConnectorActionCloseBehavior actionCloseBehavior = InternetConnectorActionCloseBehavior.Default;

		public InternetConnector()
		{
		}

		/// <summary>
		/// Calls GetConnectionSettings on every access instead of keeping the result in a field.
		/// </summary>
		private static IConnectionSettings ConnectionSettings
		{
			get { return SettingsUtils.UserSettings.GetConnectionSettings(); }
		}

		public InternetConnectorActionCloseBehavior ActionCloseBehavior
		{
			get { return actionCloseBehavior; }
			set { actionCloseBehavior = value; }
		}

		public WebRequest CreateWebRequest(string address)
		{
			WebRequest request = WebRequest.Create(address);
			IProxySettings proxySettings = ConnectionSettings.ProxySettings;
			// When UseProxy is off, the request keeps the proxy that WebRequest.Create gave it.
			if (proxySettings.UseProxy)
			{
				request.Proxy = proxySettings.CreateProxy();
			}
			return request;
		}

		public void CheckSettings()
		{
			IDialUpSettings dialUpSettings = ConnectionSettings.DialUpSettings;
			// Dials only if dial-up is enabled and no network interface is reported available; any
			// available network skips the dial.
			if (dialUpSettings.UseDialUp && GetConnectionStatus() != InternetConnectionStatus.Alive)
			{
				dialUpSettings.Connect();
			}
		}

		public void CloseConnection()
		{
			// Any other behavior, including the initial Default, leaves the dial-up connection
			// open.
			if (actionCloseBehavior == InternetConnectorActionCloseBehavior.AlwaysClose)
			{
				ConnectionSettings.DialUpSettings.DisconnectIfRequired();
			}
		}

		public InternetConnectionStatus GetConnectionStatus()
		{
			// Alive only means some network interface is marked up; no host is contacted.
			return NetworkInterface.GetIsNetworkAvailable() ? InternetConnectionStatus.Alive : InternetConnectionStatus.Dead;
		}

		public void Dispose()
		{
			// Disposing follows the same rule, so a connector used in a using block hangs up only
			// under AlwaysClose.
			CloseConnection();
		}
	}

	/// <summary>
	/// Sequential layout with Auto charset marshals each string as an inline fixed-size character
	/// array, sized by its SizeConst.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
	internal struct RASCONN
	{
		public int dwSize;
		public IntPtr hrasconn;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256 + 1)]
		public string szEntryName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 + 1)]
		public string szDeviceType;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128 + 1)]
		public string szDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szPhonebook;
		public int dwSubEntry;
		public Guid guidEntry;
	}
}
