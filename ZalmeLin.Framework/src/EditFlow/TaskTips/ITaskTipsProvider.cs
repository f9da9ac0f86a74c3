/*
 * Declares a source of task tips that raises TipsChanged.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.TaskTips{
	public interface ITaskTipsProvider{
		event EventHandler TipsChanged;
		ITaskTipCollection Tips{get;}
	}
}
