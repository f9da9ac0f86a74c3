/*
 * Declares a single-method callback that handles one task and returns a bool.
 */
namespace ZalmeLin.Framework.EditFlow {
	public interface ITaskHandler{
		bool Handle(ITask task);
	}
}
