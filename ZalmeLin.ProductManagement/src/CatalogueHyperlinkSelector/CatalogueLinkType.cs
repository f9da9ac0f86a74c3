/*
 * Numbers the kinds of catalogue link, with zero reserved for Unknown.
 */
namespace ZalmeLin.ProductManagement.CatalogueHyperlinkSelector
{
	public enum CatalogueLinkType
	{
		Unknown = 0,
		Product = 1,
		Category = 2
	}
}
