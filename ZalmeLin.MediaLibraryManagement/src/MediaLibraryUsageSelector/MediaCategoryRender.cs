/*
 * Describes media categories to a bound control as a flat list. Each item shows the category's
 * Name with the image at its Index, and no item has a parent or children.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaLibraryUsageSelector
{
	/// <summary>
	/// Summary description for MediaCategoryRender.
	/// </summary>
	public class MediaCategoryRender : ControlRender
	{
        public override string GetText(object obj)
        {
            // Casts without a check, so any object that is not a MediaCategory throws.
            return ((MediaCategory)obj).Name;
        }

        public override object GetParentObject(object obj)
        {
            return null;
        }

        public override IEnumerable GetChildren(object obj)
        {
            return new ArrayList(0);
        }

		public override int GetImageIndex(object obj)
		{
			return ((MediaCategory)obj).Index;
		}
    }
}
