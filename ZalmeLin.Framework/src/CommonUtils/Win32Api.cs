using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// The few Windows API calls the Framework makes. Where Windows isn't there, the call is
	/// answered the managed way: long path names are the names themselves, the focused window
	/// is the focused control of the active form.
	/// </summary>
	public class Win32Api
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "GetLongPathName")]
		private static extern int GetLongPathNameNative(string shortPath, StringBuilder longPath, int bufferSize);

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocusNative();

		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		/// <summary>
		/// Writes the long form of the path into <paramref name="longPath"/>; returns its length.
		/// </summary>
		public static int GetLongPathName(string shortPath, StringBuilder longPath, int bufferSize)
		{
			if (IsWindows)
				return GetLongPathNameNative(shortPath, longPath, bufferSize);
			longPath.Length = 0;
			longPath.Append(shortPath);
			return shortPath.Length;
		}

		/// <summary>
		/// The handle of the window that has the keyboard focus, or zero.
		/// </summary>
		public static IntPtr GetFocus()
		{
			if (IsWindows)
				return GetFocusNative();
			Form form = Form.ActiveForm;
			Control control = form;
			while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
				control = ((ContainerControl)control).ActiveControl;
			return control != null && control.IsHandleCreated ? control.Handle : IntPtr.Zero;
		}

		/// <summary>
		/// The Windows Forms control of the window handle, or null.
		/// </summary>
		public static Control GetFrameworkControl(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			return Control.FromChildHandle(handle);
		}
	}
}
