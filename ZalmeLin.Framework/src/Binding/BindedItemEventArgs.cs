/*
 * Event data for one list item and its position, where -1 stands for no position when only the
 * item is given.
 */
using System;

namespace ZalmeLin.Framework.Binding {
	public class BindedItemEventArgs : EventArgs {
		private object item;
		private int index;
		
		public BindedItemEventArgs(object item) : this(item, -1) {}
		
		public BindedItemEventArgs(object item, int index) {
			this.item = item;
			this.index = index;
		}

		public object Item {
			get { 
				return item; 
			}			
		}

		public int Index {
			get { 
				return index; 
			}
		}
	}
}
