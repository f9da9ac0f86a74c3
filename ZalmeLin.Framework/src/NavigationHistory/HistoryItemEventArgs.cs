/*
 * Reports whether backward and forward navigation are possible after a history change, both fixed
 * at construction.
 */
using System;


namespace  ZalmeLin.Framework.NavigationHistory
{
	public class HistoryItemEventArgs : EventArgs
	{
		private bool hasBackward; 
		
		private bool hasForward;

		public HistoryItemEventArgs(bool hasBackward, bool hasForward)
		{
			this.hasBackward = hasBackward;
			this.hasForward = hasForward;
		}
    
		public bool HasBackward { get { return hasBackward; } }
    
		public bool HasForward { get { return hasForward; } }
	}
}
