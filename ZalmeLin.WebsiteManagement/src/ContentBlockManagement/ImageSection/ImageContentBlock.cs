/*
 * Content block that shows one image from the media library, referenced by a media usage id.
 * DataToXml returns null when the id is not a known usage. Otherwise it writes the image
 * reference, caption, alignment word and pixel size, and the image reference is resolved
 * differently for design and non-design generation. Setting ImageId refreshes the block name,
 * which is the id without its last extension. CollectAliveMediaUsages adds the id so the usage is
 * reported as alive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.AttachedImages;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection
{
    public class ImageContentBlock : ContentBlockWithAttachedImages
    {
        #region Fields
        private string imageId;
        private string caption;
        private ImageWithCaptionAlign imageAlign;
        #endregion

        #region Constructors
        public ImageContentBlock()
        {
        }
        #endregion

        #region Override Methods
        public override XmlElement DataToXml(ICmsGeneratorContext context)
        {

            if (!HasImage)
                return null;

            // Falls back to the raw id if the usage lookup below fails.
            string imageIdForGenerating = ImageId;
            IMediaFile image;

            if (MediaLibrary.Usages.Contains(ImageId))
            {
                image = MediaLibrary.Usages[ImageId].File;

                if (context.GenerationMode == GenerationMode.Design)
                {
                    // Design mode emits the file name with spaces replaced by '*', e.g. "my
                    // photo.jpg" becomes "my*photo.jpg". Other modes emit the absolute path from
                    // context.Path.
                    imageIdForGenerating = image.Name.Replace(' ', '*');
                }

                else
                {
                    imageIdForGenerating = context.Path.GetMediaFileAbsolutePath(image);
                }
            }

            XmlElement result = base.DataToXml(context);
            XmlUtils.AppendTextElement(result, "image-id", imageIdForGenerating);
            XmlUtils.AppendTextElement(result, "caption", Caption);
            // Indexed by the enum's integer value, so an integer outside 0–2 throws
            // IndexOutOfRangeException.
            XmlUtils.AppendTextElement(result, "image-align", ImageAlignValues[(int)ImageAlign]);

            XmlUtils.AppendIntElement(result, "image-width", ImageSize.Width);
            XmlUtils.AppendIntElement(result, "image-height", ImageSize.Height);


            return result;
        }

        #endregion

        #region Properties
        public bool HasImage
        {
            get { return MediaLibrary.Usages.Contains(imageId); }
        }
        public string ImageId
        {
            get { return imageId; }
            set
            {
                imageId = value;
                // Keeps the block name in step with the new id.
                RefreshName();
            }
        }
        protected override string GenerateName()
        {
            if (!StringUtils.IsEmpty(ImageId))
            {
                // "banner.large.png" yields "banner.large". No dot, or a dot only at index 0 such
                // as ".png", falls back to the base name.
                int index = ImageId.LastIndexOf('.');
                if (index > 0)
                    return ImageId.Substring(0, index);
            }

            return base.GenerateName();
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public ImageWithCaptionAlign ImageAlign
        {
            get { return imageAlign; }
            set { imageAlign = value; }
        }

        public Size ImageSize
        {
            get
            {
                // Uses the real size only when the usage's model is an IImageModel; otherwise
                // returns a square of the ContentBlock constraint's MaxDimension.
                if (HasImage)
                {
                    IMediaModel model = MediaLibrary.Usages[imageId].File.MediaModel;
                    if (model is IImageModel)
                        return ((IImageModel)model).Size;
                }

                int size = SmartImageConstraintCollection.Instance[SmartImageType.ContentBlock].MaxDimension;
                return new Size(size, size);
            }
        }
        #endregion

        #region Methods
        protected override void CollectAliveMediaUsages(MediaUsageIdCollection mediaUsagesIds)
        {
            base.CollectAliveMediaUsages(mediaUsagesIds);
            mediaUsagesIds.Add(ImageId);
        }
        #endregion

        #region Constants
        public static readonly string[] ImageAlignValues = new string[] { "left", "center", "right" };
        #endregion
    }
}
