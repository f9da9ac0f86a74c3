/*
 * The catalogue's category page: like ProductDetailsWebpage for products, it shows the category
 * given by the preview URL's parameter (or set by the category preview) in its category block.
 */
using ZalmeLin.Framework.Relations;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.FlatCategorySection;

namespace ZalmeLin.WebsiteManagement
{
	public class CategoryWebpage : Webpage
	{
		public static readonly string CategoryIdParamName = "category-id";
		public static readonly string CategoryBlockPatternName = "category-info";

		#region Ctor
		public CategoryWebpage()
		{
		}
		#endregion

		#region Relations
		[IgnoreStoring]
		public int CurrentCategoryId
		{
			get { return currentCategoryId; }
			set { currentCategoryId = value; }
		}
		/// <summary>
		/// int.MinValue marks "no category": it is the field's start value, the fallback
		/// BeforeNavigate passes when reading the URL, and the value BeforeCanonicalPreview resets
		/// to.
		/// </summary>
		private int currentCategoryId = int.MinValue;
		#endregion

		#region Public
		public override void BeforeNavigate(System.Collections.IDictionary queryParams)
		{
			// The id is read before the base call, so whatever the base navigation does already
			// sees the new category.
			this.CurrentCategoryId = Webpage.ParseIntParam(queryParams, CategoryIdParamName, int.MinValue);
			base.BeforeNavigate(queryParams);
		}

		public override void BeforeCanonicalPreview()
		{
			base.BeforeCanonicalPreview();
			// The id is cleared and the content marked changed only when a category was set, so a
			// canonical preview without one does not force a redraw.
			if (CurrentCategoryId != int.MinValue)
			{
				CurrentCategoryId = int.MinValue;
				ForceContentChanged();
			}
		}

		protected override void RefreshData()
		{
			base.RefreshData();
			// The as cast gives null when the page has no "category-info" block or it is of
			// another type, and the category is then left unset.
			FlatCategoryContentBlock categoryContentBlock = Content.FindContentBlockByPatternName(CategoryBlockPatternName) as FlatCategoryContentBlock;
			if (categoryContentBlock != null)
			{
				categoryContentBlock.Category = this.CurrentCategory;
			}
		}

		public Category CurrentCategory
		{
			get
			{
				// Ids of zero and below, including the int.MinValue marker, give null without
				// asking the catalogue.
				if (this.CurrentCategoryId <= 0)
					return null;

				return Catalogue.ActiveInstance.GetCategoryById(this.CurrentCategoryId);
			}
		}
		#endregion
	}
}
