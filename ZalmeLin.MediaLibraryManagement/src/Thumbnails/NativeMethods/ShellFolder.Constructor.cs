/*
 * The constructor half of ShellFolder: it takes ownership of the folder interface and of the item
 * ID list that locates it, and gets the shell allocator that frees the ID lists.
 */
using System;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	public partial class ShellFolder
	{
		public ShellFolder(IShellFolder comInterface, IntPtr pathPidl, string path)
		{
			if (comInterface == null)
			{
				throw new ArgumentNullException("comInterface");
			}
			this.comInterface = comInterface;
			this.pathPidl = pathPidl;
			this.path = path;
			Api.SHGetMalloc(out allocator);
		}

		/// <summary>
		/// The shell's COM objects exist on Windows only.
		/// </summary>
		public static bool IsShellAvailable
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}
	}
}
