/*
 * Declares a pending start of one task, with its model object and context.
 */
namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskStart{
		ITask Task{get;}
		object TaskObjectModel{get;}

		ITaskContext OverridedTaskStartContext{get; set;}

		ITaskContext CreateTaskContext();

		bool Start();
	}
}
