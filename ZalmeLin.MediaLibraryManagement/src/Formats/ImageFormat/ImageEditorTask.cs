/*
 * Drives the image editor for one media usage. SetUp loads the file's image into a base
 * ImageEditorState. Each edit builds an image action, and ApplyAction turns it into the new
 * current state of the ImageEditorStateCollection, which also backs undo. Width, height, size on
 * disk and the preview are read from the current state. Commit writes the current preview back to
 * the model only when the collection reports a change, and TearDown passes the states to Dispose.
 * SetUp must run first, since the other members use the states and editor data it sets.
 */
using System;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.Actions;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	public class ImageEditorTask : Task, IMediaModelEditorTask {
		
		private ImageEditorStateCollection states;
		private MediaEditorData mediaEditorData;
		private PictureState fixedAspectRatio = PictureState.Unchecked;
		private IImageType imageType;

		/// <summary>
		/// Throws when the edited data has no media usage. The loaded image is disposed when the
		/// using block ends, so the base state works from the image it built itself. The base size
		/// is the source size narrowed by the editor's size constraint.
		/// </summary>
		protected override void SetUp() {
			base.SetUp ();
			mediaEditorData = (MediaEditorData)ObjectEditor.Model;
			IMediaUsage usage = mediaEditorData.MediaUsage;
			if(usage == null) {
				throw new NullReferenceException("MediaUsage");
			}
			IImageModel model = (IImageModel)usage.File.MediaModel;
			imageType = model.ImageType;
			using(Image image = model.LoadImage()) {
				ImageEditorState baseState = new ImageEditorState(image, imageType);
				baseState.Size = mediaEditorData.Constrains.MediaSizeConstraint.ApplySizeConstraint(image.Size);
				
				this.states = new ImageEditorStateCollection(baseState);
			}
		}

		/// <summary>
		/// Nothing is written unless the state collection reports a change.
		/// </summary>
		protected override void Commit() {
			base.Commit();
			if(states.IsChanged) {
				SaveEditingResult();
			}
		}

		/// <summary>
		/// A shared file is cloned first, and the model is fetched from the usage only after that,
		/// so the save reaches the file the usage holds after cloning. The preview at the chosen
		/// size is saved, not the full working image.
		/// </summary>
		private void SaveEditingResult() {
			if(mediaEditorData.IsSharedMediaFile) {
				mediaEditorData.CloneMediaFile();
			}
			IImageModel model = (IImageModel)mediaEditorData.MediaUsage.File.MediaModel;
			model.SaveImage(CurrentState.ImageToDisplay);
		}
		
		public Image ImageToDisplay {
			get { return CurrentState.ImageToDisplay; }
		}

		public void RotateImage() {
			ApplyAction(new RotateCwAction());
		}

		public void FlipVertical() {
			ApplyAction(new FlipVerticalAction());
		}

		public void FlipHorizontal() {
			ApplyAction(new FlipHorizontalAction());
		}

		public void MakeNegative() {
			ApplyAction(new MakeNegativeAction());
		}

		private ImageEditorState CurrentState {
			get { return states.Current; }
		}

		public int Adjustment {
			get { return CurrentState.Adjustment; }
			set {
				// Setting the same value adds no state.
				if(Adjustment == value) {
					return;
				}
				ApplyAction(new AdjustImageAction(value));
			}
		}

		/// <summary>
		/// Each action gets the current state and the constraint's max dimension and returns the
		/// state to make current. The finally block runs even when Apply throws: the page is
		/// refreshed, states no longer in use are disposed and a garbage collection is forced.
		/// </summary>
		protected void ApplyAction(AbstractImageAction action) {
			using(new WaitCursor()) {
				try {
					this.states.Current = action.Apply(CurrentState, 
						mediaEditorData.Constrains.MediaSizeConstraint.MaxDimension);
				} finally {
					ForseModelToPage();
					this.states.DisposeNotUsedStates();
					ConsumeMemory();
				}
			}
		}

		/// <summary>
		/// states is still null when SetUp failed before building it.
		/// </summary>
		protected override void TearDown() {
			base.TearDown();
			if(states != null) {
				this.states.Dispose();
			}
		}

		private void ConsumeMemory() {
			GC.Collect();
		}

		public string ImageSizeOnDisk {
			get { return CurrentState.SizeOnDiskInformation; }
		}

		public int ImageWidthBox {
			get {
				return CurrentState.Size.Width;
			}
			set {
				// Same-value guard. When checked, ResizeImageAction gets the new width with the
				// current height; when unchecked, ResizeByWidthImageAction gets the width alone.
				if(ImageWidthBox == value) {
					return;
				}
				if(FixedAspectRatio == PictureState.Checked) {
					ResizeImage(value, CurrentState.Size.Height);
				}
				else {
					ResizeImageByWidth(value);
				}

			}
		}

		public int ImageHeightBox {
			get {
				return CurrentState.Size.Height;
			}
			set {
				// Mirrors ImageWidthBox, passing the current width with the new height when
				// checked.
				if(ImageHeightBox == value) {
					return;
				}
				if(FixedAspectRatio == PictureState.Checked) {
					ResizeImage(CurrentState.Size.Width, value);
				}
				else {
					ResizeImageByHeight(value);
				}
			}
		}

		public PictureState FixedAspectRatio {
			get {
				return this.fixedAspectRatio;
			}
			set {
				this.fixedAspectRatio = value;
			}
		}
		protected void ResizeImage(int width, int height) {
			ApplyAction(new ResizeImageAction(width, height));
		}

		protected void ResizeImageByWidth(int width) {
			ApplyAction(new ResizeByWidthImageAction(width));
		}

		protected void ResizeImageByHeight(int height) {
			ApplyAction(new ResizeByHeightImageAction(height));
		}

		public void ToggleFixedAspectRatio() {
			FixedAspectRatio = FixedAspectRatio == PictureState.Unchecked ? 
				PictureState.Checked : PictureState.Unchecked;
		}

		public PredefinedSize[] PredefinedSizes {
			get { return PredefinedSize.AllSizesWoCustom; }
		}

		public PredefinedSize SelectedPredefinedSize {
			get {
				return CurrentState.PredefinedSize;
			}
			// Example: choosing Medium on an 800x600 state gives 180x135 from CalcSize, applied as
			// ResizeImageAction(180, 135). A null choice maps to Custom, whose CalcSize returns
			// the current size unchanged.
			set {
				if(value == SelectedPredefinedSize) {
					return;
				}
				if(value == null) {
					value = PredefinedSize.Custom;
				}
				Size size = CurrentState.CalcPredefinedSize(value);
				ApplyAction(new ResizeImageAction(size.Width, size.Height));
			}
		}

		/// <summary>
		/// Resizing is offered only when there is a preview and this usage's size limit equals the
		/// library-wide maximum.
		/// </summary>
		public bool ChangeSizeEnable {
			get {
                return (this.ImageToDisplay != null
                    && this.mediaEditorData.Constrains.MediaSizeConstraint.MaxDimension == MediaImageConstraintCollection.MaxDimension);
			}
		}

		/// <summary>
		/// Animated images cannot be edited.
		/// </summary>
		public bool IsAllowEdit {
			get {
				return !imageType.ImageTypeInformation.Animated;
			}
		}

		public MediaEditorData.Align ImageAlign {
			get { return mediaEditorData.MediaAlign; }
			set {
				mediaEditorData.MediaAlign = value;
			}
		}

		public bool HasImageAlign {
			get {
				return mediaEditorData.HasMediaAlign;
			}
		}



		#region IStatableModel
		/// <summary>
		/// Undo refreshes the page but skips the disposal and forced collection that ApplyAction
		/// performs.
		/// </summary>
		public void UndoLastChange() {
			if(CanUndoLast) {
				this.states.UndoLast();
				ForseModelToPage();
			}
		}

		public bool CanUndoLast {
			get { return this.states.CanUndoLast; }
		}

		public void UndoAllChanges() {
			if(IsChanged) {
				this.states.UndoAll();
				ForseModelToPage();
			}
		}

		public bool IsChanged {
			get { return states.IsChanged; }
		}
		#endregion

	}
}
