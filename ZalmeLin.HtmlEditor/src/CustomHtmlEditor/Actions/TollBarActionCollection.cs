/*
 * Maps toolbar keys to actions and runs the one matching a command name against an editor; looking
 * up an unknown key throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
	public class TollBarActionCollection : IEnumerable
	{
		private Hashtable keyToAction = new Hashtable();

		public TollBarActionCollection()
		{
		}

		public void AddAction(AbstractToolBarAction action)
		{
			// A second action with an existing Key is ignored, so the first registration wins.
			if (!keyToAction.Contains(action.Key))
                keyToAction.Add(action.Key, action);
		}

		public void ExecuteActions( WysiwygEditorControlCore editor, string commandName, object data )
		{
			AbstractToolBarAction action = this[commandName];
			action.Execute(editor , data);
		}

		public AbstractToolBarAction this[string key]
		{
			get 
			{
				if (!keyToAction.Contains(key))
				{
					throw new ArgumentOutOfRangeException("key", key, "Action not found");
				}

				return (AbstractToolBarAction)keyToAction[key];
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Enumeration follows Hashtable order, not insertion order.
			return keyToAction.Values.GetEnumerator();
		}
	}
}
