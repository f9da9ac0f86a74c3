/*
 * Declares the top task, which tracks the active task, raises an event when it changes, and
 * exposes an activation target and the root Form.
 */
using System;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	public interface IRootTask:ITask{
		event EventHandler ActiveTaskChanged;
		ITask ActiveTask{get;set;}

		ITask ActivationProcessTarget{get;}

		void ClearActivationProcessTarget();

		Form RootForm{get;}
	}
}
