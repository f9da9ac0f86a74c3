/*
 * A controller task edits one Webpage. SetUp takes the model, opens edits on Name, Content and
 * SharedValues, and opens a media library transaction. Selecting a content block starts a child
 * editor task created by reflection from that block's pattern; a null selection starts or
 * reactivates a single preview child task instead. Commit cleans unused images, saves the website
 * and commits the transaction, while Rollback disposes the transaction. The contentBlockEditing
 * state allows only one block editor at a time and, when an editor is disposed, decides whether to
 * go back to the preview.
 */
using System;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.WebsiteManagement.WebpagePreview;

namespace ZalmeLin.WebsiteManagement.WebpageEditor
{
    using ZalmeLin.Framework.EditFlow.Descriptions;
    using ZalmeLin.TemplateManagement;
    using ZalmeLin.TemplateManagement.Cms;
    
	public class WebpageEditorTask : PageAccessorTask
	{
        /// <summary>
        /// The event is raised at most once per EditPageName request, from OnActivated. The UI part
        /// binds its method of the same name to it.
        /// </summary>
        public event EventHandler MoveFocusToPageName;

        private WebpagePreviewTask previewTask =
            new WebpagePreviewTask();
        /// <summary>
        /// When set, this block is selected on start instead of the preview being opened.
        /// </summary>
        private ContentBlock startUpContentBlock = null;
        /// <summary>
        /// This state tracks the running content block editor operation. EditContentBlockOrPreview
        /// checks it to refuse a second editor, and the Disposed handler checks it before returning
        /// to the preview.
        /// </summary>
        private OperationState contentBlockEditing =
            new OperationState();

        private bool editPageName = false;

        /// <summary>
        /// The transaction is created in SetUp, then either committed in Commit or disposed in
        /// Rollback. It is set to null afterwards so that neither step can run on it twice.
        /// </summary>
        private ZalmeLin.Framework.MediaLibraryService.IMediaLibraryTransaction mediaLibraryTransaction;

        public WebpageEditorTask()
        {
        }

        public ContentBlock StartUpContentBlock
        {
            get { return startUpContentBlock; }
            set { startUpContentBlock = value; }
        }
        #region SetUp
   

        /// <summary>
        /// Webpage is assigned right after base.SetUp because the edit calls, the transaction and
        /// every other member read this.Webpage.
        /// </summary>
        protected override void SetUp()
        {
            base.SetUp();

            this.Webpage = (Webpage)ObjectEditor.RequireModel(typeof(Webpage));

            Webpage.Content.NotifyBeforeEdit();

            ObjectEditor.BeginEdit("Name");
            ObjectEditor.BeginEdit("Content");
            ObjectEditor.BeginEdit("SharedValues");

            mediaLibraryTransaction = this.Website.MediaLibrary.CreateTransaction();
        }

        /// <summary>
        /// Handle OnStarted.  Raise this task's Started event.
        /// </summary>
        protected override void OnStarted(EventArgs e)
        {
            base.OnStarted(e);

            // With no start block, the null selection makes EditContentBlockOrPreview open the
            // preview. Otherwise the given block is selected.
            if (StartUpContentBlock == null)
                EditContentBlockOrPreview();
            else
                SelectedContentBlock = StartUpContentBlock;
        }
        #endregion

        #region Commit
      

        /// <summary>
        /// override commit, add work to commit website.
        /// </summary>
        protected override void Commit()
        {
            // The steps run in this order: base commit, image cleanup, Website.Save, a content
            // refresh, and finally the transaction commit. An exception from the transaction
            // commit goes to ExceptionHandler and is not rethrown, so Commit returns with the
            // website already saved.
            base.Commit();

            UnusedImagesCleaner imageCleaner;
            using (
                ZalmeLin.Framework.MediaLibraryService.IMediaLibraryEditingScope sc =
                    Website.MediaLibrary.CreateEditingScope())
            {
                // The cleaner walks the whole content tree through Traverse inside a media library
                // editing scope, and the scope is disposed as soon as the traversal ends.
                imageCleaner = new UnusedImagesCleaner();
                this.Webpage.Content.Traverse(imageCleaner);
            }

            this.Website.Save();

            Webpage.ForceContentChanged();

            try
            {
                if (mediaLibraryTransaction != null)
                {
                    mediaLibraryTransaction.Commit();
                    mediaLibraryTransaction = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(this, ex);
            }
        }
        #endregion

        #region OnActivated
 
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The flag is cleared before the event is raised. A page-name request therefore moves
            // the focus on the next activation only, and later activations skip it.
            if (editPageName)
            {
                editPageName = false;

                if (MoveFocusToPageName != null)
                    MoveFocusToPageName(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Rollback
        
        /// <summary>
        /// In Rollback the transaction is disposed without being committed. Errors from disposal
        /// are reported, not rethrown.
        /// </summary>
        protected override void Rollback()
        {

            base.Rollback();

            Webpage.ForceContentChanged();

            try
            {
                if (mediaLibraryTransaction != null)
                {
                    mediaLibraryTransaction.Dispose();
                    mediaLibraryTransaction = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(this, ex);
            }
        }
        #endregion

        #region Validate
       

        public override void Validate()
        {
            base.Validate();

            Webpage.Validate();
        }

        #endregion

        #region WebpageTitle
        
        /// <summary>
        /// The property passes straight through to Webpage.Name and is bound to the name box in the
        /// UI part.
        /// </summary>
        public string WebpageTitle
        {
            get { return Webpage.Name; }
            set { Webpage.Name = value; }
        }

        #endregion

        #region OnSelectedContentBlockChanged

        protected override void OnSelectedContentBlockChanged(EventArgs e)
        {
            base.OnSelectedContentBlockChanged(e);

            EditContentBlockOrPreview();
        }

        /// <summary>
        /// A non-null selection starts a block editor unless one is already running. For example,
        /// if the editor for block A is alive and the user picks block B, the selection is reset to
        /// null and nothing is started. A null selection starts the preview, or reactivates it if
        /// it is already alive.
        /// </summary>
        private void EditContentBlockOrPreview()
        {
            if (SelectedContentBlock != null)
            {
                // The lock makes the IsAlive check and StartNew one step for callers that lock on
                // this task.
                lock (this)
                {
                    if (contentBlockEditing.IsAlive)
                    {
                        SelectedContentBlock = null;
                        return;
                    }

                    using (
                        OperationLifeLine life =
                            contentBlockEditing.StartNew())
                    {
                        #region setup ChildTask to edite ContentBlock

              
                        // The editor type comes from the block's pattern by class name, and the
                        // cast requires the created object to be a ContentBlockEditorTask.
                        ContentBlockEditorTask editor =
                            (ContentBlockEditorTask)ReflectionUtils.CreateObject(
                            SelectedContentBlock.Pattern.EditorControllerClassName,
                            typeof(ContentBlockEditorTask)
                            );

                        // The handler is attached before Start so that the editor's disposal is
                        // always seen and can send the view back to the preview.
                        editor.Disposed += contentBlockEditorTask_Disposed;
                    
                        ITaskContext cbEditTaskContext =
                               CreateChildTaskContext(
                              editor,
                              SelectedContentBlock
                              );

                        // The pattern's editor page class is placed in the child context's Content
                        // slot, so the page shown for the editor matches that pattern.
                        UiPartControlItem UiPartControlItem = new UiPartControlItem();
                        UiPartControlItem.PartClassName = SelectedContentBlock.Pattern.EditorPageClassName;
                        cbEditTaskContext.TaskUiDescription.Children[(Enum)TaskUiPartName.Content] = UiPartControlItem;

                      
                        editor.Start(cbEditTaskContext);
                    
                        #endregion
                    }
                }
            }
            else
            {
                // One preview task is reused for the lifetime of this task. It is started once
                // with this webpage and no content block, and later calls only activate it again.
                if (!previewTask.IsAlive)
                {
                    previewTask.Webpage = this.Webpage;
                    previewTask.Start(
                        CreateChildTaskContext(
                        previewTask,
                        null
                        ));
                }
                else
                {
                    previewTask.RunActivateOnce(this);
                }
            }
        }
        #endregion

        #region TearDown

        protected override void TearDown()
        {
            base.TearDown();

            // The page-name request is cleared so that it cannot carry over to another run of the
            // task.
            editPageName = false;
        }
        #endregion

        /// <summary>
        /// Clearing the selection sends EditContentBlockOrPreview down its preview branch.
        /// </summary>
        public void SwitchToPagePreview()
        {
            SelectedContentBlock = null;
        }
        #region EditPageName

        /// <summary>
        /// Set this before the task is activated to have the focus moved to the name box on the
        /// next OnActivated.
        /// </summary>
        public bool EditPageName
        {
            get { return editPageName; }
            set { editPageName = value; }
        }
        #endregion

        #region contentBlockEditorTask_Disposed
    
        /// <summary>
        /// When a block editor is disposed and no editing operation is in progress, the page
        /// content is refreshed and the view returns to the preview.
        /// </summary>
        private void contentBlockEditorTask_Disposed(object sender, EventArgs e)
        {
            if (contentBlockEditing.NotStarted)
            {
                Webpage.ForceContentChanged();
                SwitchToPagePreview();
            }
        }
        #endregion

        private static readonly NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(WebpageEditorTask));
    }
}
