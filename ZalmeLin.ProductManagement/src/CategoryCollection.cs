using System;
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	///	<summary>
	/// CategoryCollection type.
	/// Collection of Category type instances.
	///	</summary>
	public class CategoryCollection : AbstractDbObjectEntity, IEnumerable
	{
		// Define the class of the collection rows.
		private static readonly string ROW_CLASS_NAME
			= "ZalmeLin.ProductManagement.Category, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		
        /// <summary>
        /// Default constructor.
        /// </summary>
		public CategoryCollection()
		{
			this.QueryCondition = string.Format("Id<>{0}", Catalogue.SpecialOfferCategoryId);
		}

		///	<summary>
		/// Gets the collection of categories.
		///	</summary>
		public IList Categories
		{
			get
			{
				return this.Rows;
			}
		}

		/// <summary>
		/// Returns name to class wich is represented in collection rows.
		/// </summary>
		protected override string RowClassName
		{
			get { return ROW_CLASS_NAME; }
		}

		///	<summary>
		/// Gets sub-categories of category based on category id.
		///	</summary>
		public CategoryCollection GetChild(int id)
		{
			CategoryCollection childCategories = new CategoryCollection();
			foreach(Category category in this.Rows)
			{
				if(category.ParentId == id)
				{
					childCategories.Rows.Add(category);
				}
			}
			return childCategories;
		}

		///	<summary>
		/// Gets categories that have no parent category.
		///	</summary>
		public CategoryCollection GetRoot()
		{
			CategoryCollection rootCategories = new CategoryCollection();
			foreach(Category category in this.Rows)
			{
				if(category.ParentId == Int32.MinValue)
				{
					rootCategories.Rows.Add(category);
				}
			}
			return rootCategories;
		}

		///	<summary>
		/// Returns an enumerator over the categories.
		///	</summary>
		public new System.Collections.IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}
	}
}
