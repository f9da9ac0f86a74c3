/*
 * The image editor's "add image" dialog (ZalmeLin.ImageEditor creates it by name and runs it modally): it lists the
 * images of the active website's media library, or takes an image file from disk, and hands the
 * chosen file's path back through PathToSelectedMediaFile.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.ImageEditor;

namespace ZalmeLin.WebsiteManagement.MediaLibrary
{
	public class MediaLibraryTask : Task, IMediaLibraryTask
	{
		public event EventHandler PathToSelectedMediaFileChanged;

		private IImageCatalogue imageCatalogue = null;
		private string selectedMediaFileId = string.Empty;
		private string pathToSelectedMediaFile = string.Empty;

		public MediaLibraryTask()
		{
			TaskTitle = "Media Library";
		}

		#region IMediaLibraryTask
		public void SetImageCatalogue(IImageCatalogue imageCatalogue)
		{
			this.imageCatalogue = imageCatalogue;
		}

		public void SetSelectedMediaFileId(string selectedMediaFileId)
		{
			this.selectedMediaFileId = selectedMediaFileId;
			foreach (string path in MediaFilePaths)
			{
				if (!StringUtils.IsEmpty(selectedMediaFileId) && path.EndsWith(selectedMediaFileId))
				{
					pathToSelectedMediaFile = path;
				}
			}
		}

		public string PathToSelectedMediaFile
		{
			get { return pathToSelectedMediaFile; }
			set
			{
				pathToSelectedMediaFile = value == null ? string.Empty : value;
				if (PathToSelectedMediaFileChanged != null)
				{
					PathToSelectedMediaFileChanged(this, EventArgs.Empty);
				}
			}
		}
		#endregion

		/// <summary>
		/// The paths of the image files of the active website's media library.
		/// </summary>
		public IList MediaFilePaths
		{
			get
			{
				ArrayList result = new ArrayList();
				Website website = WebsiteManager.Instance.ActiveWebsite;
				if (website == null || website.MediaLibrary == null)
				{
					return result;
				}
				using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
				{
					foreach (IMediaFile file in scope.Files)
					{
						if (file.MediaModel is IImageModel)
						{
							result.Add(file.LocalPath);
						}
					}
				}
				return result;
			}
		}
	}
}
