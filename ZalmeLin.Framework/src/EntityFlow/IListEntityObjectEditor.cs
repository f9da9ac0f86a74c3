/*
 * Declares an editor over a list entity object. It adds items directly or by class name, inserts,
 * removes, moves, indexes and clears them, and raises events on insertion and removal. It also
 * exposes item class names and the list it edits.
 */
using System.Collections;

namespace ZalmeLin.Framework.EntityFlow{
	public interface IListEntityObjectEditor:IEnumerable{
		event Binding.BindedItemEventHandler ItemInserted;
		event Binding.BindedItemEventHandler ItemRemoved;

		void AddNew(string itemClassName);
		void Add(object item);
		void Insert(int index, object item);

		void Remove(object item);
		void MoveUp(object item);
		void MoveDown(object item);
		int Count{get;}
		int IndexOf(object item);
		void Clear();

		ICollection ItemClassNames{get;}
		object this[int index]{get; set;}
		IListEntityObject ListEntityObject{get;}
	}
}
