/*
 * Declares a list entity of task tips with index access and Add.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskTipCollection:IListEntityObject{
		ITaskTip this[int index]{get;}

		void Add(ITaskTip tip);
	}
}
