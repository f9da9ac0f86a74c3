using System;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.CommonUtils.Zip
{
	/// <summary>
	/// An operation on a number of files, reporting its progress file by file.
	/// </summary>
	public abstract class AbstractFilesOperation : AbstractOperation, IFilesOperation
	{
		/// <summary>
		/// The number of files the operation works on.
		/// </summary>
		public abstract int TotalFilesCount { get; }

		/// <summary>
		/// Reports the progress as the index of the file reached out of <see cref="TotalFilesCount"/>.
		/// </summary>
		protected void NotifyProgress(string message, int fileIndex)
		{
			NotifyProgress(message, fileIndex, TotalFilesCount);
		}
	}
}
