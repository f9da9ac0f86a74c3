/*
 * Walks a folder's IEnumIDList one PIDL at a time and exposes each PIDL as a ShellItem that the
 * enumerator owns. MoveNext disposes the previous item before fetching the next one, so an item
 * read from Current can only be used until the following MoveNext or Dispose. GetEnumerator
 * returns this same object, which makes it suitable for a single foreach. Dispose releases the COM
 * enumerator.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// ShellItemEnumerator
	/// </summary>
	public class ShellItemEnumerator : IDisposable, IEnumerable, IEnumerator
	{
		//======================================================================
		// VARIABLES
		//======================================================================
		private ShellFolder shellFolderOwner;
		/// <summary>
		/// Set to null by Dispose; CheckDisposed uses that null as the disposed marker.
		/// </summary>
		private IEnumIDList idEnum;
		private ShellItem currentItem = null;

		//======================================================================
		public ShellItemEnumerator(ShellFolder shellFolderOwner, IEnumIDList idEnum)
		{
			this.shellFolderOwner = shellFolderOwner;
			this.idEnum = idEnum;
		}

		//======================================================================
		~ShellItemEnumerator()
		{
			this.Dispose();
		}

		//======================================================================
		private void CheckDisposed()
		{
			if (this.idEnum == null)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
		}

		//======================================================================
		public void Dispose()
		{
			if (this.currentItem != null)
			{
				this.currentItem.Dispose();
				this.currentItem = null;
			}

			if (this.idEnum != null)
			{
				Marshal.ReleaseComObject(this.idEnum);
				this.idEnum = null;
			}
			GC.SuppressFinalize(this);
		}

		//======================================================================
		// IEnumerator
		//======================================================================
		public bool MoveNext()
		{
			this.CheckDisposed();
			if (this.currentItem != null)
			{
				this.currentItem.Dispose();
				this.currentItem = null;
			}

			IntPtr child = IntPtr.Zero;
			int fetched = 0;
			// Asks for one PIDL at a time; any non-zero result, including the end-of-list result,
			// ends enumeration.
			if (this.idEnum.Next(1, ref child, out fetched) != 0)
			{
				return false;
			}
			// The new ShellItem takes ownership of the child PIDL and frees it when it is
			// disposed.
			this.currentItem = new ShellItem(this.shellFolderOwner, child);
			return true;
		}

		//======================================================================
		public void Reset()
		{
			this.CheckDisposed();
			// Rewinds only the COM enumerator; the current item stays alive until the next
			// MoveNext.
			this.idEnum.Reset();
		}

		//======================================================================
		public object Current
		{
			// Null before the first MoveNext, after enumeration ends, and after Dispose.
			get { return this.currentItem; }
		}

		//======================================================================
		// IEnumerable
		//======================================================================
		public IEnumerator GetEnumerator()
		{
			return this;
		}
	}
}
