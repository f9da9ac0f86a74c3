/*
 * Raised when navigation from one page to another is refused; the message names both pages.
 */
namespace ZalmeLin.Framework.Navigation
{
	public class NavigateCanceledException : BaseException
	{
		public NavigateCanceledException(IPage targetPage, IPage previosPage) : 
			base ("Cannot navigate to \"" + targetPage + "\" from \"" + previosPage + "\"")
		{
		}
	}
}
