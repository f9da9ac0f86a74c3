using System;

using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement.BrandEditors
{
	/// <summary>
	/// Edits one brand for the brands editor: its name and its thumbnail image, chosen in a
	/// media editor started with this task.
	/// </summary>
	public class BrandEditorTask : EntityWithNameIdAndImagesEditorTask
	{
		private Brand brand = null;
		private MediaEditorData imageData = null;

		public BrandEditorTask()
		{
		}

		/// <summary>
		/// The media editor starts from the brand's current thumbnail image.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			brand = (Brand)ObjectEditor.BeginEditAll();

			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(brand);
			builder.MediaUsageId = brand.ThumbnailImageId;
			builder.ImagesOnly = true;
			builder.MediaSizeType = MediaSizeType.Thumbnail;
			imageData = builder.Result();
			AddPostponedMediaEditorTask(imageData);
		}

		#region Brand properties

		public string Name
		{
			get { return brand.Name; }
			set { brand.Name = value; }
		}

		public string ThumbnailImageId
		{
			get { return brand.ThumbnailImageId; }
			set { brand.ThumbnailImageId = value; }
		}

		#endregion

		/// <summary>
		/// The image chosen in the media editor is copied to the brand before it is saved.
		/// </summary>
		protected override void SaveChangesToDb()
		{
			brand.ThumbnailImageId = imageData.MediaUsageId;
			base.SaveChangesToDb();
		}
	}
}
