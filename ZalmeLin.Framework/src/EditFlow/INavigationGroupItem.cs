/*
 * Declares a navigation item that also holds an untyped collection of child items.
 */
namespace ZalmeLin.Framework.EditFlow {
    using System.Collections;

	public interface INavigationGroupItem:INavigationItem{
		ICollection Items{get;}
	}
}
