/*
 * Produces the XML data for a banner-style block. It starts from the element built by
 * ContentBlock.DataToXml, then appends a fixed name, the title and an items list with one item
 * (name and id) per product from the subclass's Products. Title falls back to DefaultTitle. Any
 * exception while appending is logged, and the partly filled element is still returned.
 */
using System;
using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public abstract class AbstractBannerContentBlock : ContentBlock
	{
		#region Instance variables

		private string title;

		#endregion

		#region Constructors

		public AbstractBannerContentBlock()
		{
		} 
		#endregion

		public string Title
		{
			get
			{
				// Whenever StringUtils.IsEmpty reports the stored title empty, the subclass
				// default is returned; for FeaturedProductsBannerContentBlock that is
				// "BESTSELLERS".
				return !StringUtils.IsEmpty(title) ? title : DefaultTitle;
			}

			set
			{
				title = value;
			}
		}
		
		public string Tip => DefaultTip;

	    public virtual string DefaultTip => String.Empty;

	    public virtual string DefaultTitle => "";

	    #region Methods
		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement result = base.DataToXml(context);

			try
			{
				XmlUtils.AppendTextElement(result, "name", "Bestsellers");
				XmlUtils.AppendTextElement(result, "title", Title);
				XmlElement items = XmlUtils.CreateElement("items");
				foreach (Product product in Products)
				{
					XmlElement item = XmlUtils.CreateElement("item");
					XmlUtils.AppendTextElement(item, "title", product.Name);
					XmlUtils.AppendTextElement(item, "product-id", product.Id.ToString());
					XmlUtils.AppendElement(items, item);
				}

				// The items element is attached only after the whole loop succeeds, so if a
				// product throws partway, no items reach the result.
				XmlUtils.AppendElement(result, items);
			}
			catch (Exception exception)
			{
				Logger.ErrorException("DataToXml Failed", exception);
			}
			return result;
		}
		#endregion

		#region Properties
		public abstract ProductCollection Products { get; }
        #endregion

    }
}
