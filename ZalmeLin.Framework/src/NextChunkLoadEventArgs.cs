/*
 * Event data carrying one read-only count, LoadedDataLength, which is fixed when the instance is
 * constructed.
 */
using System;

namespace ZalmeLin.Framework
{
	public class NextChunkLoadEventArgs : EventArgs
	{
        private long loadedDataLength;
		public NextChunkLoadEventArgs(long loadedDataLength)
		{
            this.loadedDataLength = loadedDataLength;
        }
        public long LoadedDataLength
        {
            get	{ return loadedDataLength; }
        }
	}

}
