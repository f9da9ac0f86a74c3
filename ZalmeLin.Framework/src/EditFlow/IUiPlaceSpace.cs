/*
 * Declares a space of target UI components found by string or Enum key.
 */
using System.Collections;
using System.ComponentModel;

namespace ZalmeLin.Framework.EditFlow{
	public interface IUiPlaceSpace{
		ICollection TargetUiKeys {get;}
		IComponent FindTargetUi(string key);
		IComponent FindTargetUi(System.Enum key);
	}
}
