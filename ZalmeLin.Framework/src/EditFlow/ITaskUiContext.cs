/*
 * Declares a context that installs a given task UI.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskUiContext{
		void Install(ITaskUi taskUi);
	}
}
