/*
 * Lists two message kinds: the progress message and the operation name.
 */
namespace ZalmeLin.Framework.LongTimeOperations{
	public enum ShowingMessage {
		ProgressMessage,
		OperationName
	}
}
