/*
 * Carries the previous and the new selection to SelectionChanged handlers. Either one may be null
 * when nothing was selected before or nothing is selected now.
 */
using System;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Summary description for SelectLayoutItemEventArgs.
	/// </summary>
	public class SelectLayoutItemEventArgs: EventArgs
	{
		private LayoutItem previousItem;
		private LayoutItem currentItem;

		public SelectLayoutItemEventArgs(LayoutItem previousItem, LayoutItem currentItem): base()
		{
			this.previousItem = previousItem;
			this.currentItem = currentItem;
		}

		public LayoutItem PreviousItem
		{
			get{return this.previousItem;}
		}

		public LayoutItem CurrentItem
		{get{return this.currentItem;}}
	}
}
