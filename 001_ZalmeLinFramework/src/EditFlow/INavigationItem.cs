using System;

namespace ZalmeLin.Framework.EditFlow{
	public interface INavigationItem:IControlItemDescription{
		event EventHandler Navigated;

		bool Navigate();
		bool CanNavigate();
		bool RegistryInHistory{get;}
	}
}
