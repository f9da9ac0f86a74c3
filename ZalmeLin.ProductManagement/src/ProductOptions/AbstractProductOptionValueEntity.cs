/*
 * Base for option value entities kept as XML text. Parse stores the option and, for non-empty
 * text, reads the entity from the root element. ToString writes it into a new document and returns
 * that document's text. Subclasses supply the editor type, the value list and the read/write
 * logic. CreateOptionValue uses the option stored by Parse, so Parse must come first.
 */
using System.Collections;
using System.Xml;
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public abstract class AbstractProductOptionValueEntity : AbstractEntity
	{
		private ProductOption	productOption;

		public AbstractProductOptionValueEntity()
		{
		}

		public abstract Type OptionEditorType {get;}
		public abstract IList OptionValues {get;}

		public virtual double PriceServer
		{
			get
			{
				// Defaults to 0 unless a subclass overrides it.
				return 0;
			}
		}

		protected ProductOptionValue CreateOptionValue(object optionValue, double price)
		{
			return new ProductOptionValue(productOption, optionValue, price);
		}

		public void Parse(ProductOption productOption, string optionValue)
		{
			this.productOption = productOption;

			if (!StringUtils.IsEmpty(optionValue)) 
			{
				XmlDocument xmlDoc = new XmlDocument();
				// A null resolver keeps LoadXml from fetching external DTDs or entities.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(optionValue);
				using (EntityXmlReader reader = new EntityXmlReader(xmlDoc.DocumentElement))
				{
					Read(reader);
				}
			}
		}

		public override string ToString()
		{
			XmlDocument xmlDoc = new XmlDocument();
			using (EntityXmlReader reader = new EntityXmlReader(xmlDoc)) 
			{
				Write(reader);
			}
			return XmlUtils.DocToString(xmlDoc);
		}
	}
}
