using System;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Tells which part of a task ui was replaced, by what, and what was there before.
	/// </summary>
	public class TaskUiPartChangedEventArgs : EventArgs
	{
		private TaskUiPartName partName;
		private IUiPart part;
		private IUiPart previousPart;

		public TaskUiPartChangedEventArgs(TaskUiPartName partName, IUiPart part, IUiPart previousPart)
		{
			this.partName = partName;
			this.part = part;
			this.previousPart = previousPart;
		}

		public TaskUiPartName PartName
		{
			get { return partName; }
		}

		public IUiPart Part
		{
			get { return part; }
		}

		public IUiPart PreviousPart
		{
			get { return previousPart; }
		}
	}
}
