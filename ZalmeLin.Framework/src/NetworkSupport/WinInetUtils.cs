/*
 * Wraps WinInet functions for the URL cache, cookies and internet options through P/Invoke, and
 * uses the cache functions in DeleteCache to empty the cache. DeleteCache works in two passes: it
 * walks and deletes the cache groups, then enumerates individual entries into an unmanaged buffer.
 * It reads each entry into INTERNET_CACHE_ENTRY_INFOA and deletes it by its source URL. Each
 * enumeration handle that a FindFirst call returns is closed with FindCloseUrlCache. The entry
 * buffer is grown with ReAllocHGlobal when an entry needs more room than the last one.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalmeLin.Framework.NetworkSupport
{
    public class WinInetUtils
    {
        #region Constants

        /// <summary>
        /// Byte size of the native entry structure as laid out below; it is also used as the
        /// StructLayout Size.
        /// </summary>
        private const int INTERNET_CACHE_ENTRY_INFO_SIZE = 80;
        private const int CACHEGROUP_SEARCH_ALL = 0;
        /// <summary>
        /// Passed to DeleteUrlCacheGroup so that the group's URLs are removed along with the group.
        /// </summary>
        private const int CACHEGROUP_FLAG_FLUSHURL_ONDELETE = 2;
        /// <summary>
        /// Win32 error codes, compared against Marshal.GetLastWin32Error. That call works here
        /// because the imports set SetLastError.
        /// </summary>
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_NO_MORE_ITEMS = 259;

        #endregion

        #region Structures

        /// <summary>
        /// Explicit layout with 4-byte slots for the pointer fields. dwReserved and dwExemptDelta
        /// share offset 76, so both read the same value.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = INTERNET_CACHE_ENTRY_INFO_SIZE)]
        public struct INTERNET_CACHE_ENTRY_INFOA
        {
            [FieldOffset(0)]        public uint dwStructSize;
            /// <summary>
            /// DeleteCache reads lpszSourceUrlName and passes it straight to DeleteUrlCacheEntry
            /// before the buffer is reused.
            /// </summary>
            [FieldOffset(4)]        public IntPtr lpszSourceUrlName;
            [FieldOffset(8)]        public IntPtr lpszLocalFileName;
            [FieldOffset(12)]       public uint CacheEntryType;
            [FieldOffset(16)]        public uint dwUseCount;
            [FieldOffset(20)]        public uint dwHitRate;
            [FieldOffset(24)]        public uint dwSizeLow;
            [FieldOffset(28)]        public uint dwSizeHigh;
            [FieldOffset(32)]        public FILETIME LastModifiedTime;
            [FieldOffset(40)]        public FILETIME ExpireTime;
            [FieldOffset(48)]        public FILETIME LastAccessTime;
            [FieldOffset(56)]        public FILETIME LastSyncTime;
            [FieldOffset(64)]        public IntPtr lpHeaderInfo;
            [FieldOffset(68)]        public uint dwHeaderInfoSize;
            [FieldOffset(72)]        public IntPtr lpszFileExtension;
            [FieldOffset(76)]        public uint dwReserved;
            [FieldOffset(76)]        public uint dwExemptDelta;
        }

        #endregion

        #region wininetdll_api

        // gets cache group
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)] public
        static extern IntPtr FindFirstUrlCacheGroup(int dwFlags, int dwFilter, IntPtr lpSearchCondition, int dwSearchCondition, ref long lpGroupId, IntPtr lpReserved);

        // gets cache group
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)] public
        static extern bool FindNextUrlCacheGroup(IntPtr hFind, ref long lpGroupId, IntPtr lpReserved);

        // delete cache group
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)] public
        static extern bool DeleteUrlCacheGroup(long GroupId, int dwFlags, IntPtr lpReserved);

        // closes cache enumeration handle
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)] private
        static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

        // gets cache entry
        [DllImport("wininet", EntryPoint = "FindFirstUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall )] public
        static extern IntPtr FindFirstUrlCacheEntry([MarshalAs(UnmanagedType.LPTStr)] string lpszUrlSearchPattern, IntPtr lpFirstCacheEntryInfo, ref int lpdwFirstCacheEntryInfoBufferSize);

		// gets cache entry
        [DllImport("wininet", EntryPoint = "FindNextUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)] public
        static extern bool FindNextUrlCacheEntry(IntPtr hFind, IntPtr lpNextCacheEntryInfo, ref int lpdwNextCacheEntryInfoBufferSize);

		// deletes cache entry
        [DllImport("wininet", EntryPoint = "DeleteUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)] public
        static extern bool DeleteUrlCacheEntry(IntPtr lpszUrlName);

        // get cookie
        [DllImport( "wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern Boolean InternetGetCookie( String lpszUrlName, String lpszCookieName, StringBuilder lpszCookieData, [MarshalAs( UnmanagedType.U4 )] ref Int32 lpdwSize );

        // set cookie
        [DllImport( "wininet.dll", SetLastError = true, CharSet = CharSet.Auto )]
        public static extern Boolean InternetSetCookie( String lpszUrlName, String lpszCookieName, String lpszCookieData );

        // set any internet option
        [DllImport( "wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true, CharSet = CharSet.Auto )]
        private static extern Boolean NativeInternetSetOption( Int32 hInternet, Int32 dwOption, String lpBuffer, Int32 dwBufferLength );

        // set any internet option; without WinInet (not on Windows) there is no option to set
        public static Boolean InternetSetOption( Int32 hInternet, Int32 dwOption, String lpBuffer, Int32 dwBufferLength )
        {
            // On platforms other than Win32NT this returns false without calling the native
            // function, because && short-circuits.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && NativeInternetSetOption( hInternet, dwOption, lpBuffer, dwBufferLength );
        }

        #endregion

        #region iedocview_method

        /// <summary>
        /// Deletes the cache groups, then the cache entries. A failed delete is not reported; the
        /// method moves on to the next item.
        /// </summary>
        public static void DeleteCache()
        {
            // cache group identifier
            long GroupId = 0;

            // size of cache entry buffer
            int CacheEntrySize = 0;

            // buffer size
            int BufferSize = 0;

            // pointer to cache entry buffer
            IntPtr CacheEntryPtr = IntPtr.Zero;

            // pointer to cache entry structure
            INTERNET_CACHE_ENTRY_INFOA CacheEntryInfo;

            // handle to find group
            IntPtr GroupPtr = IntPtr.Zero;

            // status of delete
            bool DeleteStatus = false;

            #region delete url cache groups

            // GroupId receives the first group's id. GroupPtr is the enumeration handle, or
            // IntPtr.Zero if there is none.
            GroupPtr = FindFirstUrlCacheGroup(0, CACHEGROUP_SEARCH_ALL, IntPtr.Zero, 0, ref GroupId, IntPtr.Zero);

            do
            {
                // After a successful delete the loop deletes the same GroupId again. That call
                // fails with ERROR_FILE_NOT_FOUND, and that failure is what advances to the next
                // group.
                DeleteStatus = DeleteUrlCacheGroup(GroupId, CACHEGROUP_FLAG_FLUSHURL_ONDELETE, IntPtr.Zero);

                // Any other error ends the loop. So does FindNextUrlCacheGroup returning false
                // when the groups run out.
                if (!DeleteStatus && ERROR_FILE_NOT_FOUND == Marshal.GetLastWin32Error())
                {
                    DeleteStatus = FindNextUrlCacheGroup(GroupPtr, ref GroupId, IntPtr.Zero);
                }
          } 
          while ((GroupPtr != IntPtr.Zero) && DeleteStatus);

            if (GroupPtr != IntPtr.Zero)
            {
                // Closes the group enumeration handle.
                FindCloseUrlCache(GroupPtr);
            }
            #endregion

            #region delete url cache entries

            // first we retrieve the lenght of the first entry
            // (BufferSize is out parameter)
            GroupPtr = FindFirstUrlCacheEntry(null, IntPtr.Zero, ref BufferSize);

            // The first call passes no buffer to learn the size needed. A zero handle with
            // ERROR_NO_MORE_ITEMS means the cache is empty. Nothing has been allocated yet, so
            // returning here needs no cleanup.
            if ((GroupPtr == IntPtr.Zero) && (ERROR_NO_MORE_ITEMS == Marshal.GetLastWin32Error()))
            {
                return;
            }

            // we save the cache entry size
            CacheEntrySize = BufferSize;

                // allocate buffer
                CacheEntryPtr = Marshal.AllocHGlobal(BufferSize);

                // and retrieve the first cache entry
                GroupPtr = FindFirstUrlCacheEntry(null, CacheEntryPtr, ref BufferSize);

                // Each pass deletes the entry in the buffer. As with groups, a successful delete
                // repeats on the same entry, that second attempt fails, and only then does
                // FindNextUrlCacheEntry load the next entry.
                while (true)
                {
                    // cast the IntPtr buffer to struct
                    CacheEntryInfo = (INTERNET_CACHE_ENTRY_INFOA)Marshal.PtrToStructure(CacheEntryPtr, typeof(INTERNET_CACHE_ENTRY_INFOA));

                    // cache entry
                    BufferSize = CacheEntrySize;

                    // try to delete the entry
                    DeleteStatus = DeleteUrlCacheEntry(CacheEntryInfo.lpszSourceUrlName);

                    // BufferSize was just reset to the buffer's capacity. FindNextUrlCacheEntry
                    // reads it as the capacity and writes back the size it needed.
                    if (!DeleteStatus)
                    {
                        // let's see the next in the list
                        DeleteStatus = FindNextUrlCacheEntry(GroupPtr, CacheEntryPtr, ref BufferSize);
                    }

                    // No more entries: the only normal exit from the loop.
                    if (DeleteStatus == false && ERROR_NO_MORE_ITEMS == Marshal.GetLastWin32Error())
                    {
                        // the work is done now
                        break;
                    }

                    // The next entry did not fit. For example, with a 600-byte buffer and an entry
                    // needing 900, BufferSize comes back as 900, the buffer is reallocated to 900
                    // bytes, and the fetch is retried.
                    if (DeleteStatus == false && BufferSize > CacheEntrySize)
                    {
                        // too bad, we need more memory
                        CacheEntrySize = BufferSize;

                        CacheEntryPtr = Marshal.ReAllocHGlobal(CacheEntryPtr, (IntPtr)CacheEntrySize);

                        //And the next one
                        DeleteStatus = FindNextUrlCacheEntry(GroupPtr, CacheEntryPtr, ref BufferSize);
                    }
                }   

                if (GroupPtr != IntPtr.Zero)
                {
                    FindCloseUrlCache(GroupPtr);
                }

                // Releases the AllocHGlobal/ReAllocHGlobal buffer after the enumeration handle is
                // closed.
                Marshal.FreeHGlobal(CacheEntryPtr);

            #endregion
        }

        #endregion

    }
}
