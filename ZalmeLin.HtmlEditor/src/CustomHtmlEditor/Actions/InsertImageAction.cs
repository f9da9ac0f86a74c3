/*
 * Lets the user pick an image from the media library in a modal task and inserts the chosen file
 * into the editor.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions
{
    public class InsertImageAction : AbstractToolBarAction
    {
        public InsertImageAction() : base("InsertImage")
        {
        }

        protected override void PerformExecute()
        {
            // Selection is limited to images of every size type and scoped to the media owner from
            // the editor's configuration.
            MediaEditorDataBuilder dataBuilder = new MediaEditorDataBuilder(CurrentEditor.HtmlEditorConfiguration.MediaOwner);
            dataBuilder.ImagesOnly = true;
            dataBuilder.MediaSizeType = MediaSizeType.All;

            MediaEditorData data = dataBuilder.Result();

            IMediaLibraryUsageSelectorTask task = FeatureSet.Features.MediaLibraryFeatures.CreateMediaLibraryUsageSelector();

            // Only an OK result inserts, using the selected usage's local file path and usage id;
            // cancelling leaves the document unchanged.
            if (TaskManager.StartModalTask(task, data) == TaskResult.OK)
            {
                CurrentEditor.InsertImage(data.MediaUsage.File.LocalPath, data.MediaUsageId);
            }
        }
    }
}
