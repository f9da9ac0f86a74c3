/*
 * Edits the image collection of the Product taken from ObjectEditor.Model. It keeps a thumbnail
 * list in step with that collection and drives a media library editor child task for the selected
 * image. SetUp must run first: it creates the editor, builds thumbnails for every sorted image and
 * queues the editor with data for the starting selection. Each selection change restarts the
 * editor. AddImage, ChangeImage and ClearImage change the collection and thumbnails, then raise
 * the insert, update and remove events tied to SortedMediaItems so bound lists follow. When the
 * editor reports a changed media usage, its id is copied into the selected image.
 */
using System;
using System.Drawing;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Binding;

namespace ZalmeLin.ProductManagement.ProductMediaContentEditor
{
	public class ProductMediaContentEditorTask : Task
	{
		#region Event

		public event EventHandler SelectedMediaItemChanged;
		
		[BindedPropertyEvent("SortedMediaItems", BindedPropertyEventType.ItemUpdated)]
		public event BindedItemEventHandler MediaItemUpdated;

		[BindedPropertyEvent("SortedMediaItems", BindedPropertyEventType.ItemRemoved)]
		public event BindedItemEventHandler MediaItemRemoved;

		[BindedPropertyEvent("SortedMediaItems", BindedPropertyEventType.ItemInserted)]
		public event BindedItemEventHandler MediaItemInserted;

		/// <summary>
		/// Renders a dimension×dimension (120×120) thumbnail and stores it keyed by the
		/// ProductImage, replacing any earlier one. A null item is ignored.
		/// </summary>
		void UpdateMediaItemThubmnailImage(ProductImage mediaItem)
		{
			if (mediaItem != null) {
				mediaItemThumbnails.SetImage(mediaItem, mediaItem.CreateThumbnailImage(dimension));
			}
		}
		#endregion

		#region Property

		/// <summary>
		/// To use Render
		/// </summary>
		public ImageListForObjects MediaItemThumbnails
		{
			get
			{
				return mediaItemThumbnails;
			}
		}

		#endregion

		#region Task Initalize
		protected override void SetUp()
		{
			base.SetUp();

			// create MediaEditor service
			mediaEditorTask = FeatureSet.Features.MediaLibraryFeatures.CreateEditor();
			// The cast throws if the edited model is not a Product.
			product = (Product) ObjectEditor.Model;
			mediaItems = product.ProductImageCollection;

			// setup thumbnail image
			selectedMediaItem = mediaItems.ThumbnailImage;
			mediaItemThumbnails = new ImageListForObjects(new Size(dimension, dimension));
			foreach (ProductImage mediaItem in SortedMediaItems) {
				UpdateMediaItemThubmnailImage(mediaItem);
			}

			// start editor of the product imge
			MediaEditorData mediaEditorData = CreateMediaEditorData(SelectedMediaItem);
			// The editor is not started here but added as a postponed child. Later selections
			// start it directly through RestartMediaEditorTask.
			AddPostponedChildren(mediaEditorTask, mediaEditorData);
		}

		#endregion
		
		#region Properties

		public IEnumerable SortedMediaItems
		{
			get
			{
				return mediaItems.SortedItems;
			}
		}

		public System.Windows.Forms.ImageList MediaItemImages
		{
			get
			{
				return mediaItemThumbnails.ImageList;
			}

		}

		public ProductImage SelectedMediaItem
		{
			get
			{
				return selectedMediaItem;
			}
			set
			{
				// Setting the same item, including null over null, neither raises the event nor
				// restarts the editor.
				if (selectedMediaItem == value)
				{
					return;
				}
				selectedMediaItem = value;

				if (SelectedMediaItemChanged != null)
				{
					SelectedMediaItemChanged(this, EventArgs.Empty);
				}

				// Any running editor is finished and a new one started with fresh data, so the
				// editor always shows the current selection.
				RestartMediaEditorTask(selectedMediaItem);
			}
		}

		#endregion

		#region Public Methods
		public MediaEditorData CreateMediaEditorData(ProductImage mediaUsage)
		{
			MediaEditorDataBuilder dataBuilder = new MediaEditorDataBuilder(product);
			// A null image yields a null usage id, so the editor opens with no media.
			dataBuilder.MediaUsageId = (mediaUsage!=null)? mediaUsage.ImageId: null;
			dataBuilder.EditorStyle = MediaEditorStyle.EditorWithThumbnailOnly;

			MediaEditorData mediaEditorData = dataBuilder.Result();
			// Each data object gets its own handler. The handler reads the id from
			// mediaEditorTask.MediaEditorData rather than from the sender.
			mediaEditorData.MediaUsageChanged += new EventHandler(mediaData_MediaUsageChanged);

			return mediaEditorData;
		}

		public void RestartMediaEditorTask(ProductImage mediaUsage)
		{
			if (mediaEditorTask.IsAlive)
			{
				mediaEditorTask.Finish();
			}

			MediaEditorData mediaEditorData = CreateMediaEditorData(mediaUsage);
			mediaEditorTask.Start(CreateChildTaskContext(mediaEditorTask, mediaEditorData));
		}

		public void AddImage()
		{
			// insert new media item
			ProductImage newMediaItem = new ProductImage();
			newMediaItem.Insert();
			newMediaItem.ProductId = product.Id;
			newMediaItem.TypeImage = ProductImage.ImageSizeType.Additional;
			mediaItems.Add(newMediaItem);
			// The index is the last row after the add: with 2 rows before, it becomes 3 rows and
			// index 2.
			NotifyProductImageInserted(newMediaItem, mediaItems.Rows.Count - 1);

			// insert new media
			ProductImage oldSelection = SelectedMediaItem;
			// Selecting the new item first restarts the editor on it, so AddMediaFile below works
			// against the new item.
			SelectedMediaItem = newMediaItem;
			
			if (mediaEditorTask.AddMediaFile())
			{
				UpdateMediaItemThubmnailImage(newMediaItem);
				NotifyProductImageUpdated(newMediaItem);
			}
			else
			{
				// remove new media item
				RemoveMediaItem(newMediaItem);
				// When AddMediaFile returns false, the empty item is dropped and the previous
				// selection comes back.
				newMediaItem = oldSelection;
			}

			// select media item
			SelectedMediaItem = newMediaItem;
		}

		void RemoveMediaItem(ProductImage mediaItem)
		{
			// Only Additional images leave the collection. For any other type only the thumbnail
			// is dropped, though the removed event is still raised.
			if (mediaItem.TypeImage == ProductImage.ImageSizeType.Additional)
			{
				mediaItems.Remove(mediaItem);
			}

			mediaItemThumbnails.Remove(mediaItem);
			NotifyProductImageRemoved(mediaItem);
		}

		public void ChangeImage()
		{
			// The && skips the file dialog entirely when nothing is selected.
			if (SelectedMediaItem != null && mediaEditorTask.AddMediaFile())
			{
				UpdateMediaItemThubmnailImage(SelectedMediaItem);
				NotifyProductImageUpdated(SelectedMediaItem);
			}
		}

		public void ClearImage()
		{
			// Runs even with no selection. Afterwards the selection falls back to the collection's
			// ThumbnailImage, which restarts the editor if it differs.
			mediaEditorTask.RemoveMediaFile();
			if (SelectedMediaItem != null)
			{
				RemoveMediaItem(SelectedMediaItem);
			}
			SelectedMediaItem = mediaItems.ThumbnailImage;
		}

		private void mediaData_MediaUsageChanged(object sender, EventArgs e)
		{
			SelectedMediaItem.ImageId = mediaEditorTask.MediaEditorData.MediaUsageId;
		}

		/// <summary>
		/// Virtual, so subclasses can change how updates are announced.
		/// </summary>
		protected virtual void NotifyProductImageUpdated(ProductImage mediaItem)
		{
			if (MediaItemUpdated != null)
			{
				MediaItemUpdated(this, new BindedItemEventArgs(mediaItem));
			}
		}

		protected virtual void NotifyProductImageRemoved(ProductImage mediaItem)
		{
			if (MediaItemRemoved != null)
			{
				MediaItemRemoved(this, new BindedItemEventArgs(mediaItem));
			}
		}
		void NotifyProductImageInserted(ProductImage mediaItem, int index)
		{
			if (MediaItemInserted != null)
			{
				MediaItemInserted(this, new BindedItemEventArgs(mediaItem, index));
			}
		}
		#endregion


		#region Fields

		// dimension of media item thumbnail
		private static readonly int dimension = 120;

		// the thumbnail list used to store image thumbnails (collect images for the list view)
		private ImageListForObjects mediaItemThumbnails = null;

		// product media image
		private ProductImageCollection mediaItems;

		// product
		private Product product;

		// current selected media item
		private ProductImage selectedMediaItem;

		// editor to edit product media item
		private IMediaEditorTask mediaEditorTask;
		#endregion

	}
}
