/*
 * Declares the option enums and the one interface used across the website management namespaces:
 * page creation modes, content-block view and price choices, image alignment, product list kinds
 * and hyperlink types.
 */
using System;

namespace ZalmeLin.WebsiteManagement
{
	/// <summary>
	/// Enum of html types
	/// </summary>
	/// <remarks>Used for determine the type of html to process</remarks>
	public enum HtmlTypes
	{
		SourceCode,
		Preview,
		Publish
	}
}

namespace ZalmeLin.WebsiteManagement.AddContentBlock
{

	/// <summary>
	/// None of these enums gives its members explicit values, so each member takes 0, 1, 2 in
	/// declaration order, and inserting or reordering members changes the integer each name maps
	/// to.
	/// </summary>
	public enum AddContentBlockTaskType
	{
		AddRemoveContentBlock,
		ChangePageLayout
	}

}

namespace ZalmeLin.WebsiteManagement.AddWebPage
{
	public enum CreateType
	{
		New,
		Copy
	}

}

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.BrandsSection
{

	public enum BrandsListViewType
	{
		Thumbnail, Link
	}

}

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryListSection
{

	public enum CategoryListView
	{
		Thumbnail, Link
	}

}

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection
{
	
	/// <summary>
	/// PriceBoth is its own member with value 2, not a combination of the other two, because the
	/// enum has no Flags attribute.
	/// </summary>
	public enum PriceDisplayType
	{
		Price, PriceWithTax, PriceBoth
	}

	public enum OutOfStockMessageType
	{
		Zero, Text
	}


}

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FlatCategorySection
{

	public enum FlatCategoryView
	{
		Thumbnail, Link
	}
}

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection
{
	/// <summary>
	/// Image align
	/// </summary>
	public enum ImageWithCaptionAlign
	{
		Left,
		Center,
		Right
	}
}

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection
{
	public enum ProductListType
	{
		Simple, Featured, SpecialOffer
	}

	public enum ProductListViewType
	{
		Thumbnail, Table
	}

}

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{

	/// <summary>
	/// An implementer receives an ICssAttribute through two entry points, one named for the view
	/// side and one for the model side, and the interface sets no order between them.
	/// </summary>
	public interface IPropertyObject
	{
		void SetPropertyForView(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute);
		void SetPropertyForModel(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute);
	}

}

namespace ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector
{
	public enum WebpageLinkType
	{
		Unknown,
		Webpage
	}

}
