/*
 * Declares a navigable control description bound to an owner task, with a navigation check, a
 * Navigate call and a Navigated event.
 */
using System;

namespace ZalmeLin.Framework.EditFlow{
	public interface INavigationItem:IControlItemDescription, ITaskDependedObject{
		event EventHandler Navigated;

		bool Navigate();
		bool CanNavigate();
		bool RegistryInHistory{get;}
	}
}
