/*
 * Declares a list entity of attribute updaters indexed by element name, with a Contains check.
 */
using System.Collections;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.HtmlEditorService{
	public interface IAttributesUpdaterCollection : IListEntityObject, IEnumerable{
		bool Contains(string elementName);
		IAttributesUpdater this[string elementName] {get;}
	}
}
