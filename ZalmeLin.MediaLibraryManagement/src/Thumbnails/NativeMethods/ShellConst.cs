/*
 * Sizes of the shell's fixed string buffers.
 */
namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	public class ShellConst
	{
		public const int MAX_PATH = 260;
	}
}
