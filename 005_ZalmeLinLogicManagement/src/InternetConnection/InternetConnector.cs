using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalmeLin.Framework;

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

	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
	internal struct RASCONN
	{
		public int dwSize;
		public IntPtr hrasconn;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 + 1)]
		public string szEntryName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16 + 1)]
		public string szDeviceType;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 1)]
		public string szDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szPhonebook;
		public int dwSubEntry;
		public GUID guidEntry;
	}
}
