using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.MediaLibraryService
{
	/// <summary>
	/// Thumbnails shown in a list, with the image list that holds their images. The images start
	/// blank and are filled in by the library's thumbnail factory in the background.
	/// </summary>
	public class MediaThumbnailCollection : CollectionBase
	{
		public event MediaThumbnailEventHandler ThumbnailChanged;

		private IMediaLibrary mediaLibraryOwner;
		private ImageList imageList;
		private IThreadSafeUiUpdater uiUpdater;
		// a control of the ui thread, through which the images made on the creator's thread reach it
		private Control uiInvoker;
		[ThreadStatic]
		private static Control threadInvoker;

		public MediaThumbnailCollection(IMediaLibrary mediaLibraryOwner)
		{
			this.mediaLibraryOwner = mediaLibraryOwner;
		}

		public IMediaLibrary MediaLibraryOwner
		{
			get { return mediaLibraryOwner; }
		}

		public MediaThumbnail this[int index]
		{
			get { return (MediaThumbnail)List[index]; }
		}

		/// <summary>
		/// Adds the thumbnail unless the collection holds one of the same file already; gives the index of the file's thumbnail.
		/// </summary>
		public virtual int Add(MediaThumbnail thumbnail)
		{
			int index = List.IndexOf(thumbnail);
			return index >= 0 ? index : List.Add(thumbnail);
		}

		public ImageList ImageList
		{
			get { return imageList; }
		}

		/// <summary>
		/// Thumbnail of the file with the given file name or display name.
		/// </summary>
		public MediaThumbnail FindThumbnail(string name)
		{
			foreach (MediaThumbnail thumbnail in List)
			{
				IMediaFile file = thumbnail.File;
				if (file == null)
				{
					continue;
				}
				if ((file.LocalPath != null && string.Compare(Path.GetFileName(file.LocalPath), name, true) == 0)
					|| string.Compare(file.Name, name, true) == 0)
				{
					return thumbnail;
				}
			}
			return null;
		}

		/// <summary>
		/// A new collection with the thumbnails the filter accepts.
		/// </summary>
		public MediaThumbnailCollection FilterThumbails(IMediaFileFilter filter)
		{
			MediaThumbnailCollection result = new MediaThumbnailCollection(mediaLibraryOwner);
			foreach (MediaThumbnail thumbnail in List)
			{
				if (filter.Match(thumbnail))
				{
					result.List.Add(thumbnail);
				}
			}
			return result;
		}

		/// <summary>
		/// Creates the image list with one blank image for each thumbnail.
		/// </summary>
		public void CreateBlankImageList()
		{
			if (imageList != null)
			{
				imageList.Dispose();
			}
			imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = mediaLibraryOwner.ThumbnailFactory.ThumbnailSize;
			for (int i = 0; i < Count; i++)
			{
				imageList.Images.Add(new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height));
				this[i].ImageIndex = i;
			}
		}

		/// <summary>
		/// Starts filling the images; each image arrives on the ui thread that starts the filling.
		/// </summary>
		public void BeginThumbnailsUpdating(IThreadSafeUiUpdater uiUpdater)
		{
			this.uiUpdater = uiUpdater;
			if (threadInvoker == null)
			{
				threadInvoker = new Control();
				threadInvoker.CreateControl();
			}
			this.uiInvoker = threadInvoker;
			mediaLibraryOwner.ThumbnailFactory.BeginUpdatingThumbnails(this, new MediaThumbnailInformationEventHandler(ThumbnailInformationArrived));
		}

		private void ThumbnailInformationArrived(object sender, MediaThumbnailInformationEventArgs e)
		{
			if (uiUpdater != null && !uiUpdater.IsUiSafeCall(sender))
			{
				uiUpdater.Invoke(new MediaThumbnailInformationEventHandler(ThumbnailInformationArrived), sender, e);
				return;
			}
			if (uiUpdater != null && sender != this)
			{
				uiInvoker.BeginInvoke(new MediaThumbnailInformationEventHandler(ThumbnailInformationArrived), new object[] { this, e });
				return;
			}
			MediaThumbnail thumbnail = e.Thumbnail;
			if (imageList == null || e.Image == null || thumbnail.ImageIndex < 0 || thumbnail.ImageIndex >= imageList.Images.Count)
			{
				return;
			}
			imageList.Images[thumbnail.ImageIndex] = e.Image;
			if (ThumbnailChanged != null)
			{
				ThumbnailChanged(this, new MediaThumbnailEventArgs(thumbnail));
			}
		}
	}
}
