/*
 * Lists task outcomes; OK and Cancel are aliases for Finished and Canceled.
 */
namespace ZalmeLin.Framework.EditFlow{
	public enum TaskResult{
		Alive, Finished, Canceled, None, OK = Finished, Cancel = Canceled
	}
}
