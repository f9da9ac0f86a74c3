/*
 * Editor task for an image with a caption. It follows the same SetUp and Commit flow as the plain
 * image controller: it queues a postponed, images-only, simple-style media editor seeded from the
 * block's ImageId, then writes the chosen usage id back on Commit. It also passes Caption,
 * HasImage and ImageAlign straight through to the underlying ImageContentBlock for the page.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageWithCaptionSection
{
    public class ImageWithCaptionEditorController : ContentBlockEditorTask
    {

        #region Fields
        private MediaEditorData imageData;
        #endregion

        #region Constructors
        public ImageWithCaptionEditorController()
        {
        }
        #endregion

        #region Properties overriding
        #endregion

        #region Methods overriding
        protected override void SetUp()
        {
            base.SetUp();
            MediaEditorDataBuilder builder = new MediaEditorDataBuilder(ImageContentBlock);
            builder.MediaUsageId = ImageContentBlock.ImageId;
            builder.EditorStyle = MediaEditorStyle.Simple;
            builder.ImagesOnly = true;

            imageData =  builder.Result();
            AddPostponedMediaEditorTask(imageData);
        }
        protected override void Commit()
        {
            // Copies the edited id back before the base commit; until then the block still holds
            // the old id.
            ImageContentBlock.ImageId = imageData.MediaUsageId;
            base.Commit();
        }
        #endregion

        #region Properties intended to be used by page
        /// <summary>
        /// Has no access modifier, so it is private; the cast throws if the task is attached to a
        /// block of another type.
        /// </summary>
        ImageSection.ImageContentBlock ImageContentBlock
        {
            get { return (ImageSection.ImageContentBlock)ContentBlock; }
        }

        public string Caption
        {
            get { return ImageContentBlock.Caption; }
            set { ImageContentBlock.Caption = value; }
        }

        public bool HasImage
        {
            // Reflects the block's stored id rather than imageData, so before Commit it reports
            // the image as it was before editing.
            get { return ImageContentBlock.HasImage; }
        }

        public ImageSection.ImageWithCaptionAlign ImageAlign
        {
            get { return ImageContentBlock.ImageAlign; }
            set { ImageContentBlock.ImageAlign = value; }
        }
        #endregion
    }
}
