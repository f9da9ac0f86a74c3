/*
 * Only the category Id is kept, so navigating looks the category up again in the task's current
 * catalogue; a closed task, a refused activation or a category no longer found makes navigation
 * fail.
 */
using System;

using ZalmeLin.Framework.NavigationHistory;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// A category selected in the category tree: navigating to it activates the tree and selects
	/// the category again.
	/// </summary>
	public class CategoryHistoryItem : AbstractHistoryItem
	{
		private CategoriesTreeEditorTask task;
		private int categoryId;

		public CategoryHistoryItem(CategoriesTreeEditorTask task, int categoryId, string categoryName)
			: base(categoryName)
		{
			this.task = task;
			this.categoryId = categoryId;
		}

		public override bool Navigate()
		{
			if (!task.IsAlive || !task.Activate())
			{
				return false;
			}
			Category category = task.Catalogue.GetCategoryById(categoryId);
			if (category == null)
			{
				return false;
			}
			task.SelectedCategory = category;
			return true;
		}

		/// <summary>
		/// Entries are equal for the same task object and category Id; the name passed to the base
		/// is not compared, and the hash, the Id alone, agrees with that.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is CategoryHistoryItem
				&& ((CategoryHistoryItem)obj).task == task
				&& ((CategoryHistoryItem)obj).categoryId == categoryId;
		}

		public override int GetHashCode()
		{
			return categoryId;
		}
	}
}
