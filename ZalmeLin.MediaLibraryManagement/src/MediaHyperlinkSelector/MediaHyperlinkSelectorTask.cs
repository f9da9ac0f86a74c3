/*
 * Lets the user link HTML text to a media file by embedding a media usage selector as a child task
 * and keeping a MediaHyperlink and a MediaEditorData model in step. The hyperlink's usage id is
 * copied into the model at setup and whenever the hyperlink changes. A change of usage in the
 * model is copied back into the hyperlink. A successful selection finishes the task at once, and
 * validation requires a non-empty selection.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaHyperlinkSelector
{
	public class MediaHyperlinkSelectorTask : HyperlinkSelectorTask
    {
        public MediaHyperlinkSelectorTask() : base()
        {
            base.TaskTitle = "Link to media file";
        }

        #region methods
        protected override void SetUp()
        {
            base.SetUp();

            // Subscribing to AfterSuccessSelect makes a completed pick end this whole task through
            // Finish.
            mediaLibraryUsageSelectorTask = Framework.FeatureSet.Features.MediaLibraryFeatures.CreateMediaLibraryUsageSelector();
            mediaLibraryUsageSelectorTask.AfterSuccessSelect += new EventHandler(mediaLibraryUsageSelectorTask_AfterSuccessSelect);

            // The model is built from the HTML editor configuration's media owner, so
            // HtmlEditorConfiguration must be set before SetUp.
            MediaEditorDataBuilder builder = new MediaEditorDataBuilder(MediaOwner);
            mediaEditorData = builder.Result();
            mediaEditorData.MediaUsageChanged += new EventHandler(mediaEditorData_MediaUsageChanged);

            SyncMediaEditorDataAndHyperlink();

            // The selector is added as a postponed child on the same model. Child contexts here do
            // not activate on start, so AfterFirstTaskActivated activates it explicitly.
            AddPostponedChildren(mediaLibraryUsageSelectorTask, mediaEditorData, TaskAction.GoToMiddle);
        }

        public override ITaskContext CreateChildTaskContext(ITask childTask, object childTaskModelObject, TaskAction taskAction)
        {
            TaskContext context = (TaskContext)base.CreateChildTaskContext(childTask, childTaskModelObject, taskAction);
            // Every child of this task starts inactive and must be activated explicitly.
            context.ActivateAfterStart = false;
            return context;
        }

        protected override void AfterFirstTaskActivated()
        {
            base.AfterFirstTaskActivated();
            mediaLibraryUsageSelectorTask.Activate();
        }

        protected override void AfterHyperlinkChanged()
        {
            base.AfterHyperlinkChanged();
            SyncMediaEditorDataAndHyperlink();
        }

        private void SyncMediaEditorDataAndHyperlink()
        {
            // Does nothing until a hyperlink exists. Assigning the context lets Href resolve the
            // id through the CMS generator.
            if (Hyperlink == null)
                return;
            if (HtmlEditorConfiguration != null)
                Hyperlink.Context = HtmlEditorConfiguration.CmsGeneratorContext;
            if (mediaEditorData != null)
                mediaEditorData.MediaUsageId = Hyperlink.MediaUsageId;
        }

        #endregion

        #region properties

        protected new MediaHyperlink Hyperlink
        {
            // Throws InvalidCastException if the base holds any other hyperlink type.
            get { return (MediaHyperlink)base.Hyperlink; }
        }

        protected override Type SupportedHyperlinkType
        {
            get { return typeof(MediaHyperlink); }
        }
        
        private IMediaOwner MediaOwner
        {
            get { return HtmlEditorConfiguration.MediaOwner; }
        }

        #endregion

        private void mediaEditorData_MediaUsageChanged(object sender, EventArgs e)
        {
            // Assumes a hyperlink is present whenever the model's usage changes.
            Hyperlink.MediaUsageId = mediaEditorData.MediaUsageId;
        }

        public override void ValidateHyperlink()
        {
            base.ValidateHyperlink();
            mediaLibraryUsageSelectorTask.ValidateNotEmptySelection();
        }

        private void mediaLibraryUsageSelectorTask_AfterSuccessSelect(object sender, EventArgs e)
        {
            Finish();
        }

        #region data memebers
        private IMediaLibraryUsageSelectorTask mediaLibraryUsageSelectorTask;
        private MediaEditorData mediaEditorData;

        #endregion
    }
}
