using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Raised when all data has been loaded.
	/// </summary>
	public class AllDataLoadEventArgs : EventArgs
	{
		private long loadedDataLength;

		public AllDataLoadEventArgs(long loadedDataLength)
		{
			this.loadedDataLength = loadedDataLength;
		}

		public long LoadedDataLength
		{
			get { return loadedDataLength; }
		}
	}
}
