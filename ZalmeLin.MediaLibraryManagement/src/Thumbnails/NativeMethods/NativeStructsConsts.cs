/*
 * Sizes of the Win32 structures' fixed buffers.
 */
namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	public class NativeStructsConsts
	{
		public const int MAX_PATH = ShellConst.MAX_PATH;
	}
}
