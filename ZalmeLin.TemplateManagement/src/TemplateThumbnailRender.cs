/*
 * Renders template descriptors in a bound control, showing TemplateName as the text and the
 * descriptor's position in Templates as the image index, so image order follows that collection.
 */
using System;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.TemplateManagement
{
    public class TemplateThumbnailRender: ControlRender
    {
        #region Props
        /// <summary>
        /// The initializer calls TemplateManager.GetInstance, so creating a renderer creates the
        /// manager on first use and can throw its initialization exception.
        /// </summary>
        private TemplateCollection templates = TemplateManager.GetInstance().Templates;
        public TemplateCollection Templates
        {
            get { return templates; }
            set { templates = value; }
        }
        #endregion

        #region Overrided methods
        public override string GetText(object obj)
        {
            return ((ITemplateDescriptor)obj).TemplateName;
        }

        public override int GetImageIndex(object obj)
        {
            return templates.IndexOf((ITemplateDescriptor)obj);
        }
        #endregion
    }
}
