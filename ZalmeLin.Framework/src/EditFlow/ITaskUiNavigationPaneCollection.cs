/*
 * Declares an enumerable collection of navigation panes indexed by string key.
 */
using System.Collections;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskUiNavigationPaneCollection : IEnumerable{
		INavigationPane this[string key] {get;}
	}
}
