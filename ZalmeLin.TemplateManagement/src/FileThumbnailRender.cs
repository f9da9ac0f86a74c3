/*
 * Renders a template descriptor as its template name, with image index 0 for every item. The
 * webpage collection passed to the constructor is kept in a field.
 */
using ZalmeLin.TemplateManagement.Cms;

using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.TemplateManagement 
{
	public class FileThumbnailRender : ControlRender
	{
        private IWebpageCollection pages;

        public FileThumbnailRender(IWebpageCollection pages)
        {
            this.pages = pages;
        }                

		#region GetText(...)
		public override string GetText(object obj) 
		{
			return ((ITemplateDescriptor)obj).TemplateName;
		}
		#endregion

        #region GetImage(...)
        public override int GetImageIndex(object obj)
        {
            return 0;
        }
        #endregion
	}
}
