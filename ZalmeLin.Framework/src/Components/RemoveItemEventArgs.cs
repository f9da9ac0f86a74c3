/*
 * Event data carrying one item, set at construction and exposed read-only.
 */
using System;

namespace ZalmeLin.Framework.Components
{
	public class RemoveItemEventArgs : EventArgs
	{
		object item;

		public RemoveItemEventArgs(object item)
		{
			this.item= item;
		}

		public object Item
		{
			get {return this.item;}
		}
	}
}
