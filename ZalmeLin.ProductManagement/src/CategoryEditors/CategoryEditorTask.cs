/*
 * Modal editor task for a single category, opened by the tree editor for both new and existing
 * categories. SetUp starts editing the category and prepares a postponed thumbnail-image media
 * editor; Validate rejects a name already used by another category under the same parent and
 * checks the name and description lengths; SaveChangesToDb copies the chosen image back onto the
 * category before the base class writes it. The result reaches the caller as the modal TaskResult.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;
using ZalmeLin.ProductManagement.CategoryEditors;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// Summary description for CategoryEditorTask.
	/// </summary>
	public class CategoryEditorTask : EntityWithNameIdAndImagesEditorTask
	{
		#region "Statments"
		private Category category = null;
		private MediaEditorData imageData = null;
		#endregion
		#region "Constructors"
		public CategoryEditorTask()
		{
		}
		#endregion
		#region "Setup"

		/// <summary>
		/// BeginEditAll has to run before the media builder, which needs the category and its
		/// current ThumbnailImageId.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			category = (Category)ObjectEditor.BeginEditAll();

			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(category);
			builder.MediaUsageId = category.ThumbnailImageId;
			builder.ImagesOnly = true;
			builder.MediaSizeType = MediaSizeType.Thumbnail;
			imageData = builder.Result();
			// The image editor gets only images, in thumbnail size, and starts from the category's
			// current image usage.
			AddPostponedMediaEditorTask(imageData);
		}
		#endregion
		#region "Access to Category"
		public Category Category
		{
			get
			{
				return category;
			}
		}
		#region "Access to internal Properties"

		public int Id
		{
			get
			{
				return Category.Id;
			}
			set
			{
				Category.Id = value;
			}
		}

		public int ParentId
		{
			get
			{
				return Category.ParentId;
			}
			set
			{
				Category.ParentId = value;
			}
		}

		public string Name
		{
			get
			{
				return Category.Name;
			}
			set
			{
				Category.Name = value;
			}
		}

		public string Description
		{
			get
			{
				return Category.Description;
			}
			set
			{
				Category.Description = value;
			}
		}

		public string ThumbnailImageId
		{
			get
			{
				return Category.ThumbnailImageId;
			}
			set
			{
				Category.ThumbnailImageId = value;
			}
		}

		public int ListPosition
		{
			get
			{
				return Category.ListPosition;
			}
			set
			{
				Category.ListPosition = value;
			}
		}

		#endregion
		#endregion
		#region "Validate"
		public override void Validate()
		{
			base.Validate();
			if (category != null)
			{
				CategoryCollection categoryCollection = Catalogue.GetCategoryCollectionByParentId(category.ParentId);
				foreach(Category cat in categoryCollection)
				{				
					// Skips the category itself by Id, so saving an unchanged name passes; names
					// are trimmed and compared case-sensitively.
					if ((cat.Id != category.Id) && (cat.Name.Trim().Equals(category.Name.Trim())))
					{
						throw new ValidationException(string.Format(ResourceCollection.RequireString("#CategoryExistsOnThisLevel"),category.Name));
					}
				}
			}
			// Enforces CategoryNameLengthMax on Name and HtmlDescriptionLengthMax on Description
			// after the duplicate-name check.
			CommonConstraints.ValidateString(category, "Name", category.Name, CommonConstraints.CategoryNameLengthMax);
			CommonConstraints.ValidateString(category, "Description", category.Description, CommonConstraints.HtmlDescriptionLengthMax);
		}
		#endregion
		#region "SaveChangesToDb"
		protected override void SaveChangesToDb()
		{
			// The image chosen in the media editor exists only in imageData until this line copies
			// it to the category, so it has to come before the base save.
			category.ThumbnailImageId = imageData.MediaUsageId;

			base.SaveChangesToDb();
		}
		#endregion
	}
}
