/*
 * Declares an object bound to an owner task by Initialize and unbound by DeInitialize.
 */
namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskDependedObject{
		void Initialize(ITask ownerTask);
		void DeInitialize();

		ITask OwnerTask{get;}
	}
}
