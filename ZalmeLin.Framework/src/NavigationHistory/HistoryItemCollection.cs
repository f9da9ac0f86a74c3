/*
 * A stack of history items capped at 20 entries, with a snapshot that can be saved and restored.
 */
using System.Collections;

namespace  ZalmeLin.Framework.NavigationHistory
{
	public class HistoryItemCollection : ICollection
	{
		private readonly int maxSize = 20;

		private ArrayList list = new ArrayList(20);
		
		private ArrayList state = new ArrayList();

		public HistoryItemCollection()
		{
		}

		public void Clear()
		{
			list.Clear();
		}

		public void Push(AbstractHistoryItem item)
		{
			// When the stack is full, the oldest entry is dropped: pushing onto 20 items removes
			// index 0, and the count stays 20.
			if (list.Count == maxSize) 
			{
				list.RemoveAt(0);
			}
			list.Add(item);
		}

		public int Count 
		{
			get {return list.Count;}
		}

		public AbstractHistoryItem Peek()
		{
			// On an empty collection the index is -1 and ArgumentOutOfRangeException is thrown;
			// the same holds for Pop and WithoutPeek.
			return (AbstractHistoryItem)list[list.Count - 1];
		}

		public AbstractHistoryItem Pop()
		{
			AbstractHistoryItem result = (AbstractHistoryItem)list[list.Count - 1];
			list.Remove(result);
			return result;
		}



		#region ICollection 
		public object SyncRoot { get { return list.SyncRoot; } }

		
		public bool IsSynchronized { get { return list.IsSynchronized; } }

		public void CopyTo( System.Array array, int index ) { list.CopyTo(array, index); }

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		#endregion

		/// <summary>
		/// Returns a copy of all items except the most recent one and leaves the collection
		/// unchanged.
		/// </summary>
		public IList WithoutPeek()
		{
			ArrayList result = new ArrayList(list);
			result.RemoveAt(result.Count - 1);
			return result;
		}

		public void RememberState()
		{
			state.Clear();
			state.AddRange(this.list);
		}

		/// <summary>
		/// Replaces the items with the last snapshot; before any RememberState the snapshot is
		/// empty, and Clear does not touch it.
		/// </summary>
		public void RestoreState()
		{
			list.Clear();
			list.AddRange(this.state);
		}


	}
}
