/*
 * Stand-in for the Jet OLE DB provider's parameter collection: the parameters of a command in
 * the order of its ? markers.
 */
using System;
using System.Collections;
using System.Data.Common;

namespace Stub.Jet.OleDb
{
	/// <summary>
	/// Keeps the parameters in insertion order, which OleDbCommand binds positionally; name lookups
	/// ignore case and give the first match.
	/// </summary>
	public class OleDbParameterCollection : DbParameterCollection
	{
		private ArrayList items = new ArrayList();

		internal OleDbParameterCollection()
		{
		}

		public OleDbParameter Add(OleDbParameter value)
		{
			items.Add(value);
			return value;
		}

		/// <summary>
		/// A null is added here, and so is a parameter already in another collection; the public
		/// collection throws for both.
		/// </summary>
		public override int Add(object value)
		{
			return items.Add((OleDbParameter) value);
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				Add(value);
			}
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return items.Contains(value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) != -1;
		}

		public override void CopyTo(Array array, int index)
		{
			items.CopyTo(array, index);
		}

		public override int Count
		{
			get
			{
				return items.Count;
			}
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		protected override DbParameter GetParameter(int index)
		{
			return (DbParameter) items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index == -1)
			{
				throw new IndexOutOfRangeException(string.Format("Invalid index {0} for this OleDbParameterCollection.", parameterName));
			}
			return (DbParameter) items[index];
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf(value);
		}

		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (string.Compare(((OleDbParameter) items[i]).ParameterName, parameterName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, (OleDbParameter) value);
		}

		public override bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public override bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public override void Remove(object value)
		{
			items.Remove(value);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			RemoveAt(IndexOf(parameterName));
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = (OleDbParameter) value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			SetParameter(IndexOf(parameterName), value);
		}

		public override object SyncRoot
		{
			get
			{
				return items.SyncRoot;
			}
		}
	}
}
