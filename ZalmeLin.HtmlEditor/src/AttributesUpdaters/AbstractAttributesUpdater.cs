/*
 * Lets page generation adjust an element's attributes: Update stores the generator context and
 * attribute collection in fields, then calls the subclass's PerformUpdate, which reads them
 * through CurrentContext and CurrentAttributes.
 */
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.HtmlEditorService;

namespace ZalmeLin.HtmlEditor.AttributesUpdaters
{
	public abstract class AbstractAttributesUpdater : EntityObject, IAttributesUpdater
	{
		private string elementName;

		public string ElementName 
		{
			get
			{
				return elementName;
			}
			set
			{
				elementName = value;
			}
		}

		private ICmsGeneratorContext currentContext;
		private IHtmlAttributeCollection currentAttributes;

		/// <summary>
		/// The fields keep the last call's values after it returns; before the first call both
		/// properties return null.
		/// </summary>
		public void Update(ICmsGeneratorContext context, IHtmlAttributeCollection attributes)
		{
			currentContext = context;
			currentAttributes = attributes;

			PerformUpdate();
		}

		protected abstract void PerformUpdate();

		protected ICmsGeneratorContext CurrentContext
		{
			get { return currentContext; }
		}

		protected IHtmlAttributeCollection CurrentAttributes
		{
			get { return currentAttributes; }
		}
	}
}
