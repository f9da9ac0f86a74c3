/*
 * Tells a bound list control how to show a MediaThumbnail: its Name as the text and its ImageIndex
 * as the image; any other object makes the cast throw.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaLibraryUsageSelector
{
	public  class MediaThumbnailRender : ControlRender
	{
		public override string
		GetText(
			object obj)
		{
			return ((MediaThumbnail)obj).Name;
		}

		public override int
		GetImageIndex(
			object obj)
		{
			return ((MediaThumbnail)obj).ImageIndex;
		}
	}
}
