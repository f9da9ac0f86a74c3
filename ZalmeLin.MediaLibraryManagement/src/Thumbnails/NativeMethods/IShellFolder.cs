/*
 * Shell folder interface used to parse paths into item ID lists and to get item UI objects such as
 * extractors.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/Platform/shell/reference/ifaces/ishellfolder/IShellFolder.asp
	[ComImport]
		[GuidAttribute("000214E6-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IShellFolder
	{
		/// <summary>
		/// On success, ppidl receives an item ID list that the caller frees with IMalloc.
		/// </summary>
		void ParseDisplayName(IntPtr hwndOwner,IntPtr pbcReserved,
			[MarshalAs(UnmanagedType.LPWStr)]string lpszDisplayName,
			out int pchEaten,out IntPtr ppidl,
			out int pdwAttributes);
		/// <summary>
		/// grfFlags combines ESHCONTF bits; ppenumIDList receives the enumerator.
		/// </summary>
		void EnumObjects(IntPtr hwndOwner,
			[MarshalAs(UnmanagedType.U4)] ESHCONTF grfFlags,ref IEnumIDList ppenumIDList);
		void BindToObject(IntPtr pidl,IntPtr pbcReserved,ref Guid riid,
			ref IShellFolder ppvOut);
		void BindToStorage(IntPtr pidl,IntPtr pbcReserved,ref Guid riid,
			IntPtr ppvObj);
		/// <summary>
		/// The only method that returns its HRESULT; the result code carries the comparison order.
		/// </summary>
		[PreserveSig]
		int CompareIDs(
			IntPtr lParam,IntPtr pidl1,IntPtr pidl2);
		void CreateViewObject(IntPtr hwndOwner,ref Guid riid,IntPtr ppvOut);
		void GetAttributesOf(int cidl,IntPtr apidl,
			[MarshalAs(UnmanagedType.U4)] ref ESFGAO rgfInOut);
		/// <summary>
		/// apidl points to the item ID list, and cidl is the item count; riid picks the interface,
		/// such as IExtractImage, returned in ppvOut.
		/// </summary>
		void GetUIObjectOf(IntPtr hwndOwner,int cidl,ref IntPtr apidl,
			ref Guid riid,out int prgfInOut,ref IUnknown ppvOut);
		/// <summary>
		/// lpName receives a STRRET whose uType says which field holds the name.
		/// </summary>
		void GetDisplayNameOf(IntPtr pidl,
			[MarshalAs(UnmanagedType.U4)] 
			ESHGDN uFlags,ref STRRET lpName);
		void SetNameOf(IntPtr hwndOwner,IntPtr pidl,
			[MarshalAs(UnmanagedType.LPWStr)]string lpszName,
			[MarshalAs(UnmanagedType.U4)] 
			ESHCONTF uFlags,ref IntPtr ppidlOut);
	}
}
