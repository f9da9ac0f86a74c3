/*
 * Runs an image editor whose current picture is held in an ImageEditorState. Every edit goes
 * through ApplyAction, which hands the current state to an action object and keeps the returned
 * state. Along the way it keeps the replaced state for a single undo step, and the state from
 * before the first edit for revert-all. After each change it calls ForseModelToPage and raises
 * CurrentImageChanged, so the main area and right task bar can refresh; the constructor creates
 * both and binds them to this controller. Pictures come from a media library task loaded by
 * reflection and are size-checked before loading, and loading resets all history.
 */
namespace ZalmeLin.ImageEditor
{
    using System;
    using ZalmeLin.Framework;
    using ZalmeLin.Framework.EditFlow;
    using System.Drawing;
    using ZalmeLin.Framework.AttachedFiles;
    using ZalmeLin.Framework.AttachedImages;
    using ZalmeLin.Framework.CommonUtils;
    using ZalmeLin.Framework.Gui;
    using System.IO;
    using ZalmeLin.Framework.AttachedImages.Exceptions;
    using ZalmeLin.Framework.CommonUtils.Files;
    using ZalmeLin.Framework.Components;


    public class ImageEditorModel : UiController
    {
        /// <summary>
        /// Assigning null runs the SmartImage setter, so state, start state and predefined sizes
        /// are reset before the two views exist and are bound.
        /// </summary>
        public ImageEditorModel()
        {
            SmartImage = null;
            mainArea = new ImageEditorMainArea();
            mainArea.SetController(this);
            rightTaskBar = new ImageEditorRightTaskBar();
            rightTaskBar.SetController(this);
        }

        #region Logger
        private static readonly NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ImageEditorModel));
        #endregion

        #region Model-to-GUI operations
        public enum Align { Left, Right };

        #region Events
        public event EventHandler ImageAdded;
        public event EventHandler ImageDeleted;
        public event EventHandler CurrentImageChanged;
        public event EventHandler FixedAspectRatioChanged;
        public event EventHandler AddRemoreOperationVisibleChanged;
        public event EventHandler ImageAlignChanged;
        public event EventHandler RevertAllChangesEnableChanged;
        public event EventHandler ImageAlignOperationsApplicableChanged;
        #endregion

        #region Private fields
        private ImageEditorMainArea mainArea;
        private ImageEditorRightTaskBar rightTaskBar;
        #endregion

        #region Properties
        public string AddedImageSourceFileName { get; set; }

        /// <summary>
        /// Any assignment, including the same image again, replaces the whole state and drops undo
        /// and revert history; null selects the shared NullState sentinel.
        /// </summary>
        public SmartImage SmartImage
        {
            get { return state.SmartImage; }
            set
            {
                state = (value == null) ?
                    ImageEditorState.NullState :
                    new ImageEditorState(value);
                InitializeBySmartImage();
            }
        }

        private void InitializeBySmartImage()
        {
            // SetOriginalSize is called on the PredefinedSize type, so the original size it
            // records is shared by every editor instance.
            PredefinedSize.SetOriginalSize(state.OriginalSize);
            // The start state goes back to NullState through SetStartState so
            // RevertAllChangesEnableChanged fires only if revert was enabled before.
            SetStartState(ImageEditorState.NullState);
            prevState = ImageEditorState.NullState;
            ForseModelToPage();
            NotifyCurrentImageChanged();
        }
        #endregion

        #region Implementation of Model-to-GUI operations

        //GUI elements

        #region UI Component
        public Image CurrentImage { get { return state.CurrentImage; } }

        #region IModelView Members
        public ControlledPage MainArea { get { return mainArea; } }

        public IUiPart RightTaskBarAsUiControl { get { return rightTaskBar; } }
        #endregion
        #endregion


        /// <summary>
        /// Changed only through the property below, which raises FixedAspectRatioChanged on every
        /// assignment, even when the value is the same.
        /// </summary>
        private PictureState fixedAspectRatio = PictureState.NO;

        public PictureState FixedAspectRatio
        {
            get { return fixedAspectRatio; }
            set
            {
                fixedAspectRatio = value;
                if (FixedAspectRatioChanged != null) { FixedAspectRatioChanged(this, EventArgs.Empty); }
            }
        }

        public PredefinedSize SelectedPredefinedSize
        {
            get { return state.PredefinedSize; }
            set
            {
                // Selecting the size already in effect is a no-op, so re-selecting in the UI does
                // not push an undo step; null is treated as PredefinedSize.Custom.
                if (value == SelectedPredefinedSize) { return; }
                if (value == null) { value = PredefinedSize.Custom; }
                ApplyAction(new Actions.ResizePredefinedImageAction(value));
            }
        }

        public PredefinedSize[] PredefinedSizes
        {
            get { return PredefinedSize.AllSizesWoCustom; }
        }


        /// <summary>
        /// The new state is assigned only after action.Apply returns. If Apply throws, state and
        /// prevState stay as they were, but the finally block still forces a GC, pushes the model
        /// to the page and raises CurrentImageChanged. Edits are ignored while the state is not
        /// ready, for example when no image is loaded.
        /// </summary>
        protected void ApplyAction(Actions.AbstractImageAction action)
        {
            using (new WaitCursor())
            {
                if (!state.IsReady) { return; }
                ImageEditorState oldState;
                try
                {
                    oldState = state;
                    state = action.Apply(state);
                    // The start state is recorded only on the first successful edit after a load,
                    // revert or undo back to the start; later edits leave it alone, so revert-all
                    // returns to that point.
                    if (StartState == ImageEditorState.NullState)
                    {
                        SetStartState(oldState);
                    }
                    // Only one previous state is kept, so undo reaches back exactly one edit.
                    prevState = oldState;
                }
                finally
                {
                    ConsumeMemory();
                    ForseModelToPage();
                    NotifyCurrentImageChanged();
                }
            }
        }

        public int Adjustment
        {
            get { return state.Adjustment; }
            set { ApplyAction(new Actions.AdjustImageAction(value)); }
        }

        public int ImageWidthBox
        {
            get { return state.Size.Width; }
            // With a fixed aspect ratio, the typed width goes to ResizeImageAction together with
            // the current image height. Otherwise it goes to ResizeByWidthImageAction alone.
            set
            {
                if (FixedAspectRatio == PictureState.YES)
                {
                    ResizeImage(value, CurrentImage.Height);
                    return;
                }
                ResizeImageByWidth(value);
            }
        }

        public bool Ready
        {
            get { return SmartImage != null; }
        }

        public int ImageHeightBox
        {
            get { return state.Size.Height; }
            // Mirrors ImageWidthBox: with a fixed aspect ratio, the current width and the typed
            // height go to ResizeImageAction; otherwise only the height is passed.
            set
            {
                if (FixedAspectRatio == PictureState.YES)
                {
                    ResizeImage(CurrentImage.Width, value);
                    return;
                }
                ResizeImageByHeight(value);
            }
        }

        public string ImageSizeOnDisk
        {
            get { return state.SizeOnDiskInformation; }
        }

        public bool TaskBarEnabled
        {
            get { return state.IsReady; }
        }

        public SmartImageType ImageType
        {
            get { return imageType; }
            set { imageType = value; }
        }

        public bool AddSpecificImage()
        {
            return AddImage(ImageType);
        }

        public bool AddImage()
        {
            return AddImage(SmartImageType.Image);
        }

        #region IModelActions Members
        public bool AddImage(SmartImageType type)
        {
            // The media library task type is resolved by name at run time; RequireType is relied
            // on to fail if the type cannot be found.
            Type mediaLibraatyTaskType = ReflectionUtils.RequireType(
                "ZalmeLin.WebsiteManagement.MediaLibrary.MediaLibraryTask");

            IMediaLibraryTask mediaLibraryTask =
                (IMediaLibraryTask) ReflectionUtils.CreateObject(mediaLibraatyTaskType);

            // The catalogue must be set before the dialog opens. CurrentImageId preselects the
            // file already in use.
            if (ImageCatalogue == null) { throw new NullReferenceException("Image Catalogue is not set!"); }
            mediaLibraryTask.SetImageCatalogue(ImageCatalogue);
            mediaLibraryTask.SetSelectedMediaFileId(CurrentImageId);

            if (TaskManager.StartModalTask(mediaLibraryTask) == TaskResult.OK)
            {
                // If the chosen path ends with the current image id, the user picked the same file
                // again; false is returned and nothing is reloaded.
                if (!StringUtils.IsEmpty(CurrentImageId) && mediaLibraryTask.PathToSelectedMediaFile.EndsWith(CurrentImageId))
                {
                    return false;
                }
                // An empty path after OK means nothing was chosen, and the method falls through to
                // return false.
                if (mediaLibraryTask.PathToSelectedMediaFile != string.Empty)
                {
                    FileInfo fileInfo = new FileInfo(mediaLibraryTask.PathToSelectedMediaFile);
                    // The size limit is checked before the old image is deleted, so an oversized
                    // pick leaves the editor unchanged.
                    if (fileInfo.Length > AbstractAttachedFilesStore.MaxFileSize)
                    {
                        throw new InfoException("The image you are trying to insert is greater than 1 MB. Please reduce the image size and try again.");
                    }

                    // Deleting first raises ImageDeleted before ImageAdded fires for the new
                    // picture.
                    if (SmartImage != null) { DeleteImage(); }
                    AddedImageSourceFileName = mediaLibraryTask.PathToSelectedMediaFile;
                    try
                    {
                        SmartImage = SmartImage.FromStream(FileUtils.CreateCopyStream(new FileStream(AddedImageSourceFileName, FileMode.Open)), type);
                    }
                    catch (CannotCreateImageException x)
                    {
                        // A load failure is rethrown with the source file name, keeping the
                        // original exception as its cause. AddedImageSourceFileName is already set
                        // to the failed path at this point.
                        throw new ImageFileCorruptedException(AddedImageSourceFileName, x);
                    }
                    if (ImageAdded != null) { ImageAdded(this, EventArgs.Empty); }
                    ConsumeMemory();
                    return true;
                }
            }
            return false;
        }

        public IImageCatalogue ImageCatalogue { get { return imageCatalogue;  } set { imageCatalogue = value;  } }

        public void ToggleFixedAspectRatio()
        {
            // Toggles between the two values; the setter always raises FixedAspectRatioChanged.
            FixedAspectRatio = FixedAspectRatio == PictureState.NO ? PictureState.YES : PictureState.NO;
        }

        public void DoApplyChanges()
        {
        }

        public void MakeNegative()
        {
            ApplyAction(new Actions.MakeNegativeAction());
        }

        public void FlipVertical()
        {
            ApplyAction(new Actions.FlipVerticalAction());
        }

        public void FlipHorizontal()
        {
            ApplyAction(new Actions.FlipHorizontalAction());
        }

        public void RotateImage()
        {
            ApplyAction(new Actions.RotateCwAction());
        }

        /// <summary>
        /// Restores the state saved before the first edit and clears both undo and start history,
        /// so neither undo nor revert stays enabled afterwards. RevertAllChangesEnable tells
        /// whether a start state exists.
        /// </summary>
        public void RevertAllChanges()
        {
            state = StartState;
            prevState = ImageEditorState.NullState;
            SetStartState(ImageEditorState.NullState);
            ForseModelToPage();
            NotifyCurrentImageChanged();
        }

        public bool HasUndo { get { return prevState != ImageEditorState.NullState; } }

        /// <summary>
        /// Steps back one edit. If the restored state is the start state, the image is back to its
        /// loaded form and revert-all is disabled. Either way, no further undo is possible until
        /// the next edit.
        /// </summary>
        public void UndoLastChange()
        {
            if (!HasUndo) { return; }
            state = prevState;
            if (prevState == startState) { SetStartState(ImageEditorState.NullState); }
            prevState = ImageEditorState.NullState;
            ForseModelToPage();
            NotifyCurrentImageChanged();
        }


        /// <summary>
        /// Raises RevertAllChangesEnableChanged only when the start state actually changes, so
        /// repeated resets to NullState stay silent.
        /// </summary>
        private void SetStartState(ImageEditorState newStateState)
        {
            if (startState == newStateState) { return; }
            startState = newStateState;
            NotifyRevertAllChangesEnableChanged();
        }
        #endregion

        protected ImageEditorState StartState { get { return startState; } }

        protected void ResizeImage(int width, int height)
        {
            ApplyAction(new Actions.ResizeImageAction(width, height));
        }

        protected void ResizeImageByWidth(int width)
        {
            ApplyAction(new Actions.ResizeByWidthImageAction(width));
        }

        protected void ResizeImageByHeight(int height)
        {
            ApplyAction(new Actions.ResizeByHeightImageAction(height));
        }

        /// <summary>
        /// Goes through the SmartImage setter, so history is reset and CurrentImageChanged fires
        /// before ImageDeleted.
        /// </summary>
        public void DeleteImage()
        {
            SmartImage = null;
            NotifyImageDeleted();
        }
        #endregion

        //common UI-operations

        #region Model UI logic visibility control
        private bool addRemoreOperationVisible;

        public bool AddRemoreOperationVisible
        {
            get { return addRemoreOperationVisible; }
            set
            {
                // Unlike FixedAspectRatio, this setter skips the event when the value does not
                // change.
                if (addRemoreOperationVisible == value) { return; }
                addRemoreOperationVisible = value;
                if (AddRemoreOperationVisibleChanged != null) { AddRemoreOperationVisibleChanged(this, EventArgs.Empty); }
            }
        }

        public bool RevertAllChangesEnable
        {
            get { return StartState != ImageEditorState.NullState; }
        }

        public bool DeleteImageOperationEnable
        {
            get { return state.IsReady; }
        }
        #endregion

        #endregion

        #region Implementation
        /// <summary>
        /// Forces a full garbage collection after each edit and after loading, so replaced images
        /// can be reclaimed promptly.
        /// </summary>
        private void ConsumeMemory()
        {
            System.GC.Collect();
        }

        #region Image align

        private bool imageAlignOperationsApplicable = true;

        /// <summary>
        /// The setter raises its change event on every assignment, including an unchanged value.
        /// </summary>
        public bool ImageAlignOperationsApplicable
        {
            get { return imageAlignOperationsApplicable; }
            set
            {
                imageAlignOperationsApplicable = value;
                NotifyImageAlignOperationsApplicableChanged();
            }
        }

        protected virtual void OnImageAlignOperationsApplicableChanged(EventArgs e)
        {
            if (ImageAlignOperationsApplicableChanged != null)
            {
                ImageAlignOperationsApplicableChanged(this, e);
            }
        }

        protected void NotifyImageAlignOperationsApplicableChanged()
        {
            OnImageAlignOperationsApplicableChanged(EventArgs.Empty);
        }

        private Align imageAlign;

        /// <summary>
        /// The event fires on every assignment, even when the alignment stays the same.
        /// </summary>
        public Align ImageAlign
        {
            get { return imageAlign; }
            set
            {
                imageAlign = value;
                NotifyImageAlignChanged();
            }
        }

        protected virtual void OnImageAlignChanged(EventArgs e)
        {
            if (ImageAlignChanged != null)
            {
                ImageAlignChanged(this, e);
            }
        }

        protected void NotifyImageAlignChanged()
        {
            OnImageAlignChanged(EventArgs.Empty);
        }
        #endregion

        #region Events firing

        protected virtual void OnCurrentImageChanged(EventArgs e)
        {
            if (CurrentImageChanged != null)
            {
                CurrentImageChanged(this, e);
            }
        }

        protected void NotifyCurrentImageChanged()
        {
            OnCurrentImageChanged(EventArgs.Empty);
        }


        protected virtual void OnImageDeleted(EventArgs e)
        {
            if (ImageDeleted != null)
            {
                ImageDeleted(this, e);
            }
        }

        protected void NotifyImageDeleted()
        {
            OnImageDeleted(EventArgs.Empty);
        }

        protected virtual void OnRevertAllChangesEnableChanged(EventArgs e)
        {
            if (RevertAllChangesEnableChanged != null)
            {
                RevertAllChangesEnableChanged(this, e);
            }
        }

        protected void NotifyRevertAllChangesEnableChanged()
        {
            OnRevertAllChangesEnableChanged(EventArgs.Empty);
        }
        #endregion

        public int MaxDimension
        {
            get { return ImageEditorState.MaxDimension; }
        }

        /// <summary>
        /// Size changes are offered only for images loaded as SmartImageType.Image; other types and
        /// an empty editor disable them.
        /// </summary>
        public bool ChangeSizeEnable
        {
            get
            {
                return (SmartImage != null &&
                        SmartImage.ImageType == SmartImageType.Image);
            }
        }

        private string currentImageId;
        private IImageCatalogue imageCatalogue;

        /// <summary>
        /// Used by AddImage to preselect the current file and to detect that the same file was
        /// picked again.
        /// </summary>
        public string CurrentImageId
        {
            get { return currentImageId; }
            set
            {
                currentImageId = value;
            }
        }
        private SmartImageType imageType = SmartImageType.Image;
        #endregion

        /// <summary>
        /// default state is Null state
        /// </summary>
        private ImageEditorState state = ImageEditorState.NullState;
        /// <summary>
        /// Holds the state before the last successful edit. NullState here means there is nothing
        /// to undo.
        /// </summary>
        private ImageEditorState prevState = ImageEditorState.NullState;
        /// <summary>
        /// default start state is Null state
        /// </summary>
        private ImageEditorState startState = ImageEditorState.NullState;
    }
}
