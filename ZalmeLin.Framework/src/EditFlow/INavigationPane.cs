/*
 * Declares a navigation pane that is a cloneable, disposable entity object and control description
 * bound to a task. It is installed into a target UI component, removed with UnInstall, and finds
 * its items by string key.
 */
namespace ZalmeLin.Framework.EditFlow
{
    using System.ComponentModel;

    public interface INavigationPane : IControlItemDescription, EntityFlow.IEntityObject, System.ICloneable,System.IDisposable,ITaskDependedObject{
		void Install(IComponent targetUi);
		void UnInstall();

		INavigationItem FindNavigationItem(string key);

		string ImageListKey{get;set;}
	}
}
