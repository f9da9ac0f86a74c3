/*
 * Gives the tree control each category's name, child categories and parent, with image 0 for every
 * node.
 */
using System;
using System.Collections;

using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// Shows the category tree: categories only, each with its child categories.
	/// </summary>
	public class CategoryRender : ControlRender
	{
		public CategoryRender()
		{
		}

		public override string GetText(object obj)
		{
			return obj is Category ? ((Category)obj).Name : base.GetText(obj);
		}

		public override IEnumerable GetChildren(object obj)
		{
			return ((Category)obj).Children;
		}

		public override object GetParentObject(object obj)
		{
			return ((Category)obj).ParentCategory;
		}

		public override int GetImageIndex(object obj)
		{
			return 0;
		}

		public override bool GetCanHasChild(object obj)
		{
			return true;
		}

		/// <summary>
		/// Counts the rows of the Children collection; like GetChildren and GetParentObject it
		/// casts without a check, so only a Category may be passed, while GetText falls back to the
		/// base for other objects.
		/// </summary>
		public override bool HasChild(object obj)
		{
			return ((CategoryCollection)((Category)obj).Children).Rows.Count > 0;
		}
	}
}
