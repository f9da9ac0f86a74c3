using System;
using System.Collections;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.ProductManagement.ProductCatalogueSettings;

namespace ZalmeLin.ProductManagement
{
	///	<summary>
	/// Category class.
	/// Implements Category entity.
	///	</summary>
	///	<seealso cref="CategoryCollection"/>
	public class Category : EntityWithNameIdAndImages
	{
		private int parentId;
		private string description;
		private string thumbnailImageId;
		private int listPosition;
		private System.Collections.IList child;
		private CategoryCollection categories;
		private Size cashedImageSize = Size.Empty;

		/// <summary>
		/// Default constructor
		/// </summary>
		public Category()
		{
			// Create new instance of collection.
			child = new System.Collections.ArrayList();
		}

		///	<summary>
		/// Gets or sets Parent Id
		/// </summary>
		/// <value>Parent Id</value>
		/// <seealso cref="CategoryCollection"/>
		public int ParentId
		{
			get
			{
				return parentId;
			}
			set
			{
				parentId = value;
			}
		}

		///	<summary>
		/// Gets or sets Description
		/// </summary>
		/// <value>Description</value>
		/// <seealso cref="CategoryCollection"/>
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

        /// <summary>
        /// Gets or sets display thumbnail image id.
        /// </summary>
        /// <value>Thumbnail image resource id</value>
        public string ThumbnailImageId
        {
            get { return thumbnailImageId; }
            set
            {
                thumbnailImageId = value;
                cashedImageSize = Size.Empty;
            }
        }

        /// <summary>
        /// Gets thumbnail image size.
        /// </summary>
        public Size ThumbnailImageSize
        {
            get
            {
                return cashedImageSize;
            }
        }

        /// <summary>
        /// Gets thumbnail image width.
        /// </summary>
        public int ThumbnailImageWidth
        {
            get { return ThumbnailImageSize.Width; }
        }

        /// <summary>
        /// Gets thumbnail image height.
        /// </summary>
        public int ThumbnailImageHeight
        {
            get { return ThumbnailImageSize.Height; }
        }

		///	<summary>
		/// Gets or sets list Position.
		/// </summary>
		/// <value>Category position in set of categories list.</value>>
		/// <remarks>List position is default Category order within collection. Use this property to reorder products within 
		///	category.</remarks>
		/// <seealso cref="CategoryCollection"/>
		public int ListPosition
		{
			get
			{
				return listPosition;
			}
			set
			{
				listPosition = value;
			}
		}

		///	<summary>
		/// Add sub category to parent category.
		///	</summary>
		public void Add(Category category, Category parentCategory)
		{
			category.ParentId = parentCategory.Id;
			child.Add(category);
		}

		///	<summary>
		/// Add sub category to this category.
		///	</summary>
		public void Add(Category category)
		{
			this.Add(category, this);
		}
		///	<summary>
		/// Remove category from parent category.
		///	</summary>
		public void Remove(Category category)
		{
			child.Remove(category);
		}

		// ------------------------------------------------------------------------------------
		public override IList GetPkNames()
		{
			ArrayList _retvalArrayList = new ArrayList(1);
			_retvalArrayList.Add ("Id");
			return _retvalArrayList;
		}

		// Defining default values for properties
		protected override object CreateDefaultValue(string name)
		{
			if (name.ToLower() == "ParentId".ToLower())
			{
				return Int32.MinValue;
			}
			else
			{
				return base.CreateDefaultValue(name);
			}
		}
        
		//------------------------------------------------------ 
		///	<summary>
		/// Gets the collection of all categories.
		///	</summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public CategoryCollection AllCategories
		{
			get
			{
				return this.categories;
			}
			set
			{
				this.categories = value;
			}
		}		

		///	<summary>
		/// Gets child categories that directly belong to this category.
		///	</summary>
		public IEnumerable Children
		{
			get
			{
				return Catalogue.ActiveInstance.Categories.GetChild(this.Id);
			}
		}

		/// <summary>
		/// Gets child categories that directly belong to this category.
		/// </summary>
		public IList GetChildrenCategoryAndProduct()
		{
			CategoryCollection childCategories = Catalogue.ActiveInstance.Categories.GetChild(this.Id);
			ProductCollection categoryProducts = CategoryProducts;
			ArrayList retval = new ArrayList();
			retval.AddRange(childCategories.Rows);
			retval.AddRange(categoryProducts.Rows);
			return retval;
		}

		//---------------------------------------------------
		public override bool IsUnique (string name)
		{
			return (name.ToLower() == "Name".ToLower() || base.IsUnique(name));
		}

		//---------------------------------------------------
		protected override string GetForsedOrderColumnName()
		{
			return "ListPosition";
		}

		///	<summary>
		/// Gets parent for this category.
		///	</summary>
		public Category ParentCategory
		{
			get
			{
				if (parentId <= -1) 
				{
					return null;
				}
				return Catalogue.ActiveInstance.GetCategoryById(parentId);
			}
		}

		///	<summary>
		/// Gets the category path.
		///	</summary>
		public IList Path
		{
			get
			{
				Category parent=this.ParentCategory;
				IList path = parent==null?new ArrayList():parent.Path;
				path.Add(this);
				return path;
			}
		}

		///	<summary>
		/// Gets all category products recursively.
		///	</summary>
		public ProductCollection CategoryProducts
		{
			get
			{
				ProductInCategoryCollection products = new ProductInCategoryCollection();
				products.ParentEntity = this;
				Catalogue.ActiveInstance.ReadDbObject(products, false);
				return products;
			}
		}

		public ProductCollection GetProductsForPage(int pageNumber, int rowsOnPage)
		{
			ProductInCategoryCollection products = new ProductInCategoryCollection();
			products.FilteredForWeb = true;//filter alive products only
			products.ParentEntity = this;
			using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, products.DefaultSelectQuery, Id))
				reader.ReadData(products, pageNumber, rowsOnPage);
			return products;
		}

		public int GetProductsForPagePageCount(int rowsOnPage)
		{
			ProductInCategoryCollection products = new ProductInCategoryCollection();
			products.FilteredForWeb = true; //filter alive products only
			products.ParentEntity = this;
			int result;
			using (DBReader reader = new DBReader(Catalogue.ActiveInstance.Connection, products.DefaultSelectQuery, Id))
				result = Math.Max((int)Math.Ceiling(reader.ReadRowsCount() / (float)rowsOnPage), 1);
			return result;
		}

		public string DescriptionForPublish
		{
			get
			{
				return ZalmeLin.Framework.CommonUtils.XmlUtils.PrepareHtml(Description, ZalmeLin.Framework.CommonUtils.XmlUtils.HtmlOwnerForPublish);
			}
		}

		public int Level 
		{
			get
			{
				if (ParentCategory != null)
				{
					return ParentCategory.Level+1;
				}
				else
				{
					return 0;
				}
			}
		}

		////------------------------------------------------
		// Override this method in derived classes if you need
		// accumulate more that one MediaUsage Id.
		protected override void CollectAliveMediaUsages(MediaUsageIdCollection usageds)
		{
			base.CollectAliveMediaUsages (usageds);
			usageds.Add(ThumbnailImageId);
			usageds.AddRange(MediaUtils.GetMediaUsagesIds(Description));
		}
	}
}
