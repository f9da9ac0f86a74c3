using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions
{
	/// <summary>
	/// The children of a control item, in order, reachable by index or key; the owner becomes the
	/// parent of each added item.
	/// </summary>
	public class ControlItemCollection : ListEntityObject, IControlItemDescriptionCollection
	{
		public ControlItemCollection(IControlItemDescription owner) : base(typeof(IControlItemDescription), true)
		{
			SetOwner(owner);
		}

		public IControlItemDescription this[int index]
		{
			get { return (IControlItemDescription)InternalGetItem(index); }
		}

		private int IndexOfKey(string key)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Key == key)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Null for an unknown key. Setting gives the item the key and replaces the item with that
		/// key, or adds it.
		/// </summary>
		public IControlItemDescription this[string key]
		{
			get
			{
				int index = IndexOfKey(key);
				return index < 0 ? null : this[index];
			}
			set
			{
				int index = IndexOfKey(key);
				if (value == null)
				{
					if (index >= 0)
					{
						InternalRemove(this[index]);
					}
					return;
				}
				value.Key = key;
				if (index < 0)
				{
					InternalAdd(value);
				}
				else
				{
					InternalSetItem(index, value);
				}
			}
		}

		public IControlItemDescription this[Enum key]
		{
			get { return this[key.ToString()]; }
			set { this[key.ToString()] = value; }
		}

		public void Add(IControlItemDescription item)
		{
			InternalAdd(item);
		}

		public void Remove(IControlItemDescription item)
		{
			InternalRemove(item);
		}
	}
}
