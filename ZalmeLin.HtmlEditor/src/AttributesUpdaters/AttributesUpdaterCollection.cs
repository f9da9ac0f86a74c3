/*
 * Holds attribute updaters keyed by the element name each one reports, so page generation can
 * check with Contains and fetch the updater for a given tag.
 */
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.HtmlEditorService;

namespace ZalmeLin.HtmlEditor.AttributesUpdaters
{
	public class AttributesUpdaterCollection : AbstractDictionaryEntityObject, IAttributesUpdaterCollection
	{
		public AttributesUpdaterCollection() 
			: base(typeof(IAttributesUpdater), false)
		{}

		public IAttributesUpdater this[string elementName]
		{
			get { return (IAttributesUpdater)RequireItemByKey(elementName); }
		}

		/// <summary>
		/// Supplies the dictionary key for each stored updater, which is its ElementName.
		/// </summary>
		protected override object GetItemKey(object item)
		{
			return ((IAttributesUpdater)item).ElementName;
		}

		public bool Contains(string elementName)
		{
			return base.InternalContainsKey(elementName);
		}
	}
}
