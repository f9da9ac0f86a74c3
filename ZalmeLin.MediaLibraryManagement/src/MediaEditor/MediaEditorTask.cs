/*
 * Hosts the editing of one media attachment held in a MediaEditorData model. When the model
 * already has a media usage, it starts the editor created by that usage's file as a child task,
 * and it lets the user swap or remove that usage. After every swap or removal it raises three
 * change events so bound UI can refresh CanRemoveMediaFile, NeedRightPlace and NeedTopPlace. SetUp
 * must run first, since it takes the model from ObjectEditor.Model and most members dereference
 * it.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaEditor
{
    public class MediaEditorTask : Task, IMediaEditorTask
    {
        #region properties and events

        public event EventHandler CanRemoveMediaFileChanged; 
        public event EventHandler NeedRightPlaceChanged;
        public event EventHandler NeedTopPlaceChanged;

        protected override void SetUp()
        {
            base.SetUp();
            // The cast throws if the editor's model is not a MediaEditorData.
            mediaEditorData = (MediaEditorData)ObjectEditor.Model;
        }
        
        private MediaEditorData mediaEditorData;
        public MediaEditorData MediaEditorData
        {
            get { return mediaEditorData; }
        }

        protected override void AfterFirstTaskActivated()
        {
            base.AfterFirstTaskActivated();
            if (mediaEditorData.MediaUsage != null)
                StartEdit();
        }
        #endregion

        #region edit methods
        private void StartEdit()
        {
            mediaModelEditorTask = mediaEditorData.MediaUsage.File.CreateEditor();
            // The child editor gets the same MediaEditorData as its model. The task is kept in a
            // field so CancelEditing can stop it later.
            mediaModelEditorTask.Start(CreateChildTaskContext(mediaModelEditorTask, mediaEditorData, TaskAction.GoToMiddle));
       }

        public bool AddMediaFile()
        {
            IMediaLibraryUsageSelectorTask mlUsageSelectorTask = 
                FeatureSet.Features.MediaLibraryFeatures.CreateMediaLibraryUsageSelector();
            // Runs the usage selector modally on the same model, and only an OK result replaces
            // the running editor. StartEdit reads MediaUsage.File, so on the OK path the model
            // must already hold a usage.
            bool result = mlUsageSelectorTask.StartModal(
                CreateChildTaskContext(mlUsageSelectorTask, mediaEditorData)) == TaskResult.OK;
            if (result)
            {
                // cancel the current edit
                CancelEditing();
                // open another one
                StartEdit();
            }

            // These events are raised whether or not a new file was chosen.
            NotifyCanRemoveMediaFileChanged();
            NotifyNeedRightPlaceChanged();
            NotifyNeedTopPlaceChanged();

            return result;
        }

        public void NotifyCanRemoveMediaFileChanged()
        {
            if (CanRemoveMediaFileChanged != null)
                CanRemoveMediaFileChanged(this, EventArgs.Empty);
        }

        public void RemoveMediaFile()
        {
            CancelEditing();
            // Clearing the usage makes CanRemoveMediaFile and NeedRightPlace false, which the
            // events below announce.
            mediaEditorData.MediaUsage = null;
            NotifyCanRemoveMediaFileChanged();
            NotifyNeedRightPlaceChanged();
            NotifyNeedTopPlaceChanged();
        }

        private void CancelEditing()
        {
            if (mediaModelEditorTask != null)
                mediaModelEditorTask.Cancel();
        }

        #endregion

        private void NotifyNeedRightPlaceChanged()
        {
            if (NeedRightPlaceChanged != null)
                NeedRightPlaceChanged(this, EventArgs.Empty);
        }

        private void NotifyNeedTopPlaceChanged()
        {
            if (NeedTopPlaceChanged != null)
                NeedTopPlaceChanged(this, EventArgs.Empty);
        }

        #region binding properties

        public bool CanRemoveMediaFile
        {
            get 
            { 
                return mediaEditorData != null && mediaEditorData.MediaUsage != null; 
            }
        }

        public bool NeedRightPlace
        {
            get
            {
                // True only when a usage is present and every bit of VerticalStyle is set in
                // EditorStyle.
                return
                    CanRemoveMediaFile
                    && ((mediaEditorData.EditorStyle & MediaEditorStyle.VerticalStyle) == MediaEditorStyle.VerticalStyle);
            }
        }

        public bool NeedTopPlace
        {
            get
            {
                // Unlike NeedRightPlace, this ignores whether a usage exists, and it assumes SetUp
                // has already set the model.
                return ((mediaEditorData.EditorStyle & MediaEditorStyle.HorizontalStyle) == MediaEditorStyle.HorizontalStyle);
            }
        }

        private IMediaModelEditorTask mediaModelEditorTask = null;
        #endregion
    }
}
