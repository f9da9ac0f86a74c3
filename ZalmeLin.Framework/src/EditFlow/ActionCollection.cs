/*
 * Keyed collection of actions, each stored under its own Key, which can initialize every contained
 * action against one task in a single call.
 */
using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for ActionCollection.
	/// </summary>
	public class ActionCollection : AbstractDictionaryEntityObject, IActionCollection
	{
		public ActionCollection() : base(typeof(AbstractAction), false)
		{
		}

		public void Initialize(ITask task)
		{
			foreach(IAction action in this)
			{
				action.Initialize(task);
			}
		}
		
		protected override object GetItemKey(object item)
		{
			return ((IAction)item).Key;
		}
		
		/// <summary>
		/// A null lookup result becomes an ArgumentException that names the key, so use Contains to
		/// test for presence without an exception.
		/// </summary>
		public IAction this[string key]
		{
			get	
			{
				IAction action = (IAction)dictionary[key];
				if(action == null)
				{
					throw new System.ArgumentException("Action with key \"" + key + "\" not found");
				}
				
				return action;
			}
		}
		
		public bool Contains(string key)
		{
			return dictionary.Contains(key);
		}
	}
}
