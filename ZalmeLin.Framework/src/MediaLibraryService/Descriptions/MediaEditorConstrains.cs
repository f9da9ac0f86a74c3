using System;

namespace ZalmeLin.Framework.MediaLibraryService.Descriptions
{
	/// <summary>
	/// What a media editor may select: any media or images only, and the largest size of an image.
	/// </summary>
	public class MediaEditorConstrains
	{
		/// <summary>
		/// Id of the filter that shows the files of every format.
		/// </summary>
		public static readonly string AllFilesFilterId = "all";
		/// <summary>
		/// Id of the image media format, also the id of its filter.
		/// </summary>
		public static readonly string ImageFormatId = "mfd_image";

		private bool imagesOnly;
		private MediaSizeType mediaSizeType;

		public MediaEditorConstrains(bool imagesOnly, MediaSizeType mediaSizeType)
		{
			this.imagesOnly = imagesOnly;
			this.mediaSizeType = mediaSizeType;
		}

		public bool ImagesOnly
		{
			get { return imagesOnly; }
		}

		public MediaSizeType MediaSizeType
		{
			get { return mediaSizeType; }
		}

		public MediaSizeConstraint MediaSizeConstraint
		{
			get { return MediaImageConstraintCollection.Instance[mediaSizeType]; }
		}

		/// <summary>
		/// The filter selected when the editor opens.
		/// </summary>
		public string DefaultFilterId
		{
			get { return imagesOnly ? ImageFormatId : AllFilesFilterId; }
		}

		/// <summary>
		/// The user may change the filter only when any media may be selected.
		/// </summary>
		public bool IsFilterEnabled
		{
			get { return !imagesOnly; }
		}

		/// <summary>
		/// Throws when the selected file is not allowed.
		/// </summary>
		public void Validate(IMediaFile file)
		{
			if (imagesOnly && !(file.MediaModel is IImageModel))
			{
				throw new ValidationException("#please_select_image");
			}
		}
	}
}
