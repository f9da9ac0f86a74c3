using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Progress of a file transfer.
	/// </summary>
	public class FileSynchronizeEventArgs : EventArgs
	{
		private string fileName;
		private long fileSize;
		private FileSynchronizeState state = FileSynchronizeState.Start;
		private double progress;

		public FileSynchronizeEventArgs()
		{
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public long FileSize
		{
			get { return fileSize; }
			set { fileSize = value; }
		}

		public FileSynchronizeState State
		{
			get { return state; }
			set { state = value; }
		}

		/// <summary>
		/// Part of the file transferred, from 0 to 1.
		/// </summary>
		public double Progress
		{
			get { return progress; }
			set { progress = value; }
		}
	}
}
