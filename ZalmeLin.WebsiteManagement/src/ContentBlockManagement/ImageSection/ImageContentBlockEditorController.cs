/*
 * Editor task for an image block. SetUp builds media editor data from the block's current ImageId,
 * in the simple style and limited to images, and queues it as a postponed media editor task.
 * Commit copies the chosen MediaUsageId back into the block. imageData is assigned only in SetUp,
 * so SetUp has to run before Commit.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection
{
    public class ImageContentBlockEditorController: ContentBlockEditorTask
    {
        #region Fields
        
        private MediaEditorData imageData;
        #endregion

        #region Constructors
        public ImageContentBlockEditorController()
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

            imageData = builder.Result();
            AddPostponedMediaEditorTask(imageData);
        }
        protected override void Commit()
        {
            // Written before base.Commit, so the new id and the refreshed name are in the block
            // when the base commit runs.
            ImageContentBlock.ImageId = imageData.MediaUsageId;
            base.Commit();
        }
        #endregion

        #region Properties intended to be used by page
        public ImageContentBlock ImageContentBlock
        {
            get { return (ImageContentBlock)ContentBlock; }
        }
        #endregion
    }
}
