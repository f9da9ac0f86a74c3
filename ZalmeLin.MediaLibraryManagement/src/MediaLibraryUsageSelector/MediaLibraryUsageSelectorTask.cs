/*
 * Drives a media picker. It classifies the library into categories, shows the chosen category's
 * thumbnails narrowed by a format filter, and tracks one selected thumbnail that Commit turns into
 * a new usage for the editor's owner. SetUp takes the shared MediaEditorData model, subscribes to
 * its usage changes, classifies the library and preselects the current usage's file before it
 * builds the filters. Selection flows one way: setting SelectedCategory clears SelectedThumbnail,
 * rebuilds the filtered thumbnail collection and raises the change events that bound views listen
 * to. Refresh and TearDown dispose the previous category collection, and TearDown also
 * unsubscribes from the model.
 */
using System;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.TaskTips;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement.Filters;
using ZalmeLin.MediaLibraryManagement.Formats;

namespace ZalmeLin.MediaLibraryManagement.MediaLibraryUsageSelector
{
	public class MediaLibraryUsageSelectorTask : Task, IMediaLibraryUsageSelectorTask
	{
		#region public events

		public event
			EventHandler	CategoriesChanged;
		public event
			EventHandler	CategoriesIconsChanged;
		public event
			EventHandler	SelectedCategoryChanged;
		public event
			EventHandler	SelectedCategoryThumbnailsChanged;
		public event
			EventHandler	SelectedCategoryThumbnailImagesChanged;
		public event
			EventHandler	CanRemoveFileChanged;
		public event
			EventHandler	SelectedThumbnailChanged;
		[BindedPropertyEvent("SelectedCategoryThumbnails", BindedPropertyEventType.PropertyChanged)]
		public event
			BindedItemEventHandler	ThumbnailUpdated;
		public event
			EventHandler	AfterSuccessSelect;

		#endregion public events

		#region public members

		protected override void
		SetUp()
		{
			base.SetUp();

			tipsProvider.Initialize(this);
			tipsProvider.BeforeDisplayTaskTips += new DisplayTaskTipsHandler(tipsProvider_BeforeDisplayTaskTips);

			// The model links this task to its caller: its MediaUsage is read here to preselect a
			// file and is overwritten in Commit.
			mediaEditorData = (MediaEditorData)ObjectEditor.RequireModel(typeof(MediaEditorData));
			mediaEditorData.MediaUsageChanged
				+= new EventHandler(mediaEditorData_MediaUsageChanged);

			mediaLibrary = mediaEditorData.MediaLibrary;

			// Refresh runs before any filter exists, so selectedFileFilter is still null and
			// UpdateSelectedCategoryThumbnails leaves the thumbnail collection null; thumbnails
			// appear only once SelectedFileFilter is assigned at the end of SetUp.
			Refresh();
			if(mediaEditorData.MediaUsage != null)
				SelectMediaFile(mediaEditorData.MediaUsage.File);

			mediaFileFilterCollection = new MediaThumbnailFilterCollection();
			IMediaFormatCollection formats = mediaLibrary.Formats;
			// The all-formats filter comes first and each known format then gets its own filter,
			// so a library with three known formats yields four entries.
			mediaFileFilterCollection.Add(new AllMediaThumbnailFilter(formats));
			foreach(IMediaFormat format in formats)
				if(format.Id != MediaFormatCollection.UnknownFormatId)// It's not unknown format
					mediaFileFilterCollection.Add(new MediaFormatFileFilter(format));

			// Assigning the property rather than the field rebuilds the thumbnails for the
			// category preselected above.
			SelectedFileFilter = mediaFileFilterCollection[mediaEditorData.Constrains.DefaultFilterId];
		}

		public TaskTipManager
		TipsProvider
		{
			get
			{
				return tipsProvider;
			}
		}

		protected override void
		TearDown()
		{
			base.TearDown();

			if(categories != null)
			{
				categories.Dispose();
				categories = null;
			}
			if(mediaEditorData != null)
			{
				// A new delegate instance still unsubscribes, because delegates compare equal by
				// target and method.
				mediaEditorData.MediaUsageChanged
					-= new EventHandler(mediaEditorData_MediaUsageChanged);
				mediaEditorData = null;
			}
		}

		private void
		mediaEditorData_MediaUsageChanged(
			object	sender,
			EventArgs	e)
		{
			// A cleared usage clears the thumbnail selection; otherwise the usage's file is
			// located and selected.
			SelectMediaFile((mediaEditorData.MediaUsage != null)
				? mediaEditorData.MediaUsage.File
				: null);
		}

		public bool
		IsDialogMode
		{
			get
			{
				return IsModal;
			}
		}

		public override void
		Validate()
		{
			base.Validate();
			// Outside modal mode nothing more is checked, so an empty selection passes.
			if(!IsDialogMode)
				return;
			ValidateNotEmptySelection();
			// This runs after the non-empty check, so SelectedThumbnail is known to be set here.
			mediaEditorData.Constrains.Validate(SelectedThumbnail.File);
		}

		public void
		ValidateNotEmptySelection()
		{
			if(SelectedThumbnail == null)
				Messages.ThrowValidationException("#please_select_file");
		}

		protected override void
		Commit()
		{
			base.Commit();

			// No selection clears the model's usage; otherwise a fresh usage for the owner is
			// added to the selected file.
			mediaEditorData.MediaUsage
				= (SelectedThumbnail == null)
					? null
					: SelectedThumbnail.File.Usages.AddNew(mediaEditorData.MediaOwner);

			// Raised after the usage is stored, so listeners read the updated model.
			if(AfterSuccessSelect != null)
				AfterSuccessSelect(this, EventArgs.Empty);
		}

		public MediaCategoryCollection
		Categories
		{
			get
			{
				return categories;
			}
		}

		public ImageList
		CategoriesIcons
		{
			get
			{
				return categories.Icons;
			}
		}

		public MediaThumbnailCollection
		SelectedCategoryThumbnails
		{
			get
			{
				return selectedCategoryThumbnails;
			}
		}

		public IMediaFileFilter
		SelectedFileFilter
		{
			get
			{
				return selectedFileFilter;
			}
			set
			{
				selectedFileFilter = value;
				UpdateSelectedCategoryThumbnails();
			}
		}

		public ImageList
		SelectedCategoryThumbnailImages
		{
			get
			{
				if(selectedCategoryThumbnails == null)
					return null;
				return selectedCategoryThumbnails.ImageList;
			}
		}


		public MediaCategory
		SelectedCategory
		{
			get
			{
				return selectedCategory;
			}
			set
			{
				// Reassigning the same category does nothing, so the current thumbnail survives.
				if(selectedCategory == value)
					return;

				// The thumbnail is cleared first because it belongs to the old category's
				// collection.
				SelectedThumbnail = null;

				selectedCategory = value;
				UpdateSelectedCategoryThumbnails();

				if(SelectedCategoryChanged != null)
					SelectedCategoryChanged(this, EventArgs.Empty);
			}
		}

		private void
		UpdateSelectedCategoryThumbnails()
		{
			// Unhooking the old collection stops its late thumbnail updates from reaching
			// ThumbnailUpdated.
			if(selectedCategoryThumbnails != null)
				selectedCategoryThumbnails.ThumbnailChanged -= new MediaThumbnailEventHandler(selectedCategoryThumbnails_ThumbnailChanged);

			// Both a category and a filter are needed; if either is missing there are no
			// thumbnails and SelectedCategoryThumbnailImages returns null.
			if(selectedCategory != null && SelectedFileFilter != null)
			{
				selectedCategoryThumbnails = ((MediaThumbnailCollection)selectedCategory.Thumbnails).FilterThumbails(SelectedFileFilter);
				selectedCategoryThumbnails.CreateBlankImageList();

				selectedCategoryThumbnails.ThumbnailChanged += new MediaThumbnailEventHandler(selectedCategoryThumbnails_ThumbnailChanged);
			}
			else
				selectedCategoryThumbnails = null;

			// The image-list event is raised before the thumbnails event, so a view rebinding the
			// items already has the new image list.
			if(SelectedCategoryThumbnailImagesChanged != null)
				SelectedCategoryThumbnailImagesChanged(this, EventArgs.Empty);
			if(SelectedCategoryThumbnailsChanged != null)
				SelectedCategoryThumbnailsChanged(this, EventArgs.Empty);

			// Loading starts only after listeners have rebound. TaskUi must implement
			// IThreadSafeUiUpdater, or the cast throws InvalidCastException.
			if(selectedCategoryThumbnails != null)
				selectedCategoryThumbnails.BeginThumbnailsUpdating((IThreadSafeUiUpdater)TaskUi);
		}

		public void
		AddMediaFile()
		{
			using(OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = CreateOpenFileFilter();
				if(openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Clearing the category before the library is edited also clears the thumbnail
					// selection.
					SelectedCategory = null;

					IMediaFile mediaFile;
					using(IMediaLibraryEditingScope scope = mediaLibrary.CreateEditingScope())
					{
						mediaFile = scope.Files.AddNew(openFileDialog.FileName);

						// A throwaway usage for the current owner lets the classification compute
						// the category the file would fall in. The usage is removed inside the
						// scope, so the file is stored unattached and keeps only its desired
						// category.
						IMediaUsage testMediaUsage = mediaFile.Usages.AddNew(mediaEditorData.MediaOwner);
						mediaFile.DesiredCategoryId = mediaLibrary.Classification.GetDesiredCategoryId(
								testMediaUsage);
						testMediaUsage.Remove();
					}

					// Reclassifying makes the new file show up, and SelectMediaFile then selects
					// its category and thumbnail.
					Refresh();
					SelectMediaFile(mediaFile);
				}
			}
		}

		private string
		CreateOpenFileFilter()
		{
			// When filtering is off or the all-formats filter is chosen, that filter's own dialog
			// string is used.
			if(!FiltersEnabled
					|| SelectedFileFilter is AllMediaThumbnailFilter)
				return selectedFileFilter.CreateOpenFileFilter();
			// Otherwise the selected format goes first and the rest follow in library order, so
			// the dialog opens on it while the others stay selectable. For example, formats A, B,
			// C with B selected give B, A, C.
			MediaFormatCollection formats = new MediaFormatCollection(mediaLibrary);
			IMediaFormat selectedFilterFormat = mediaLibrary.Formats[SelectedFileFilter.Id];
			formats.Add(selectedFilterFormat);
			foreach(IMediaFormat format in mediaLibrary.Formats)
				if(format != selectedFilterFormat)
					formats.Add(format);
			return new AllMediaThumbnailFilter(formats).CreateOpenFileFilter();
		}

		private void
		SelectMediaFile(
			IMediaFile	mediaFile)
		{
			// A file that is already selected returns early, which raises no events.
			if(SelectedThumbnail != null
					&& SelectedThumbnail.File == mediaFile)
				return;
			if(mediaFile == null)
			{
				SelectedThumbnail = null;
				return;
			}

			// If no category holds the file, SelectedCategory becomes null and no thumbnail is
			// looked up.
			SelectedCategory = categories.FindCategory(mediaFile);
			if(SelectedCategory != null)
				SelectedThumbnail = SelectedCategory.FindThumbnail(mediaFile);
		}

		private void
		Refresh()
		{
			using(WaitCursor waitCursor = new WaitCursor())
			{
				// The old selection is captured first because setting SelectedCategory to null
				// below also clears the thumbnail.
				string selectedCategoryId = (SelectedCategory != null) ? SelectedCategory.Id : null;
				IMediaFile selectedMediaFile = (SelectedThumbnail != null) ? SelectedThumbnail.File : null;

				SelectedCategory = null;

				IMediaClassification classification = mediaLibrary.Classification;
				if(categories != null)
					categories.Dispose();
				// Classify builds new category objects, so the old selection is restored by Id and
				// the file is found again through the new category. If that Id no longer exists,
				// nothing is selected.
				categories = classification.Classify();

				if(CategoriesChanged != null)
					CategoriesChanged(this, EventArgs.Empty);

				if(CategoriesIconsChanged != null)
					CategoriesIconsChanged(this, EventArgs.Empty);

				if(selectedCategoryId != null && categories.Contains(selectedCategoryId))
				{
					SelectedCategory = categories[selectedCategoryId];
				}

				if(SelectedCategory != null)
				{
					SelectedThumbnail = SelectedCategory.FindThumbnail(selectedMediaFile);
				}
			}
		}

		public void
		RemoveMediaFile()
		{
			if(SelectedThumbnail == null)
				Messages.ThrowValidationException("#please_select_file");
			// Only files with no usages may be removed; Refresh then drops the file from the
			// category tree.
			if(SelectedThumbnail.File.Usages.Count > 0)
				Messages.ThrowValidationException("#remove_only_unattached");
			SelectedThumbnail.File.Remove();
			Refresh();
		}

		public bool
		CanRemoveFile
		{
			get
			{
				// Removal is offered when a thumbnail is selected and either its category is the
				// unattached one or the file reports itself unused.
				return (SelectedThumbnail != null
					&& (SelectedCategory.Id == MediaClassificationBuilder.UnattachedMediaCategoryId
						|| selectedThumbnail.File.IsUnused));
			}
		}

		public MediaThumbnail
		SelectedThumbnail
		{
			get
			{
				return selectedThumbnail;
			}
			set
			{
				// An unchanged value raises nothing. CanRemoveFileChanged fires along with
				// SelectedThumbnailChanged because CanRemoveFile depends on the selection.
				if(selectedThumbnail == value)
					return;

				selectedThumbnail = value;

				if(SelectedThumbnailChanged != null)
					SelectedThumbnailChanged(this, EventArgs.Empty);
				if(CanRemoveFileChanged != null)
					CanRemoveFileChanged(this, EventArgs.Empty);
			}
		}

		public IMediaFileFilterCollection
		Filters
		{
			get
			{
				return mediaFileFilterCollection;
			}
		}
		public bool
		FiltersEnabled
		{
			get
			{
				return mediaEditorData.Constrains.IsFilterEnabled;
			}
		}
		#endregion public members

		#region private members

		private void
		selectedCategoryThumbnails_ThumbnailChanged(
			object	sender,
			MediaThumbnailEventArgs	e)
		{
			// A per-thumbnail change is re-raised as a bound-item event, so the bound list can
			// refresh just that item.
			if(ThumbnailUpdated != null)
				ThumbnailUpdated(this, new BindedItemEventArgs(e.Thumbnail));
		}

		private TaskTipManager	tipsProvider = new TaskTipManager();

		private MediaEditorData	mediaEditorData;
		private IMediaLibrary	mediaLibrary;

		// categories list
		private MediaCategoryCollection	categories;

		// selected category
		private MediaCategory	selectedCategory;
		private MediaThumbnailCollection	selectedCategoryThumbnails = null;
		private MediaThumbnail	selectedThumbnail;
		private IMediaFileFilter selectedFileFilter;
		private IMediaFileFilterCollection mediaFileFilterCollection;

		/// <summary>
		/// Task should display its tips when try to display tips for any related
		/// task
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void
		tipsProvider_BeforeDisplayTaskTips(object sender, DisplayTaskTipsArgs e)
		{
			// Tips are filled in only for this task; requests for other tasks are left untouched.
			if(e.Task == this)
			{
				e.Tips = e.Task.Context.TaskTips;
				e.Cancel = false;
			}
		}

		#endregion private members
	}
}
