/*
 * Declares a task tip entity with an editable title and text.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskTip:IEntityObject{
		string Title{get; set;}
		string Text{get; set;}
	}
}
