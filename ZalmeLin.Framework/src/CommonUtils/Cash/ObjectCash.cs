using System;
using System.Collections;

namespace ZalmeLin.Framework.CommonUtils.Cash
{
	/// <summary>
	/// Keeps objects by key; a key never put gives null.
	/// </summary>
	public class ObjectCash
	{
		private Hashtable items = new Hashtable();

		public object this[object key]
		{
			get
			{
				lock (items)
				{
					return items[key];
				}
			}
			set
			{
				lock (items)
				{
					items[key] = value;
				}
			}
		}

		public void Clear()
		{
			lock (items)
			{
				items.Clear();
			}
		}
	}
}
