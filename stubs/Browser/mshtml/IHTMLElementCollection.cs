/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): a list of elements.
 * Implemented over the small document model of HTMLDocumentClass; no renderer.
 */
using System.Collections;

namespace mshtml
{
	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
		object item(object name = null, object index = null);
	}
}
