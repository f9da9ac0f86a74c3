/*
 * Immutable progress report carrying an optional title, a message and a progress value. The
 * three-argument constructor chains to the two-argument one and then sets the title, so Title is
 * null when only a message and progress are given. Progress is stored as given, with no range
 * check.
 */
using System;

namespace ZalmeLin.Framework.CommonUtils.Operations 
{
	/// <summary>
	/// This represents the progress of the operation
	/// </summary>
	public class OperationProgressEventArgs : EventArgs
	{
        private string title;
        private string message;
        
		private double progress;
        public OperationProgressEventArgs(string title, string message, double progress)
            : this(message, progress)
        {
            this.title = title;
        }
        

        public OperationProgressEventArgs(string message, double progress) 
		{
		    this.message = message;
			this.progress = progress;
		}

        public string Title
        {
            get { return title; }
        }

        public string Message
        {
            get { return message; }
        }

        public double Progress
        {
            get { return progress; }
        }
	}
}
