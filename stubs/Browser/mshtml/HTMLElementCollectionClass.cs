/*
 * Stand-in for Internet Explorer's MSHTML DOM (namespace mshtml): a list of elements of the document model.
 */
using System;
using System.Collections;

namespace mshtml
{
	public class HTMLElementCollectionClass : IHTMLElementCollection
	{
		internal HTMLElementCollectionClass(ArrayList elements)
		{
			this.elements = elements;
		}

		private readonly ArrayList elements;

		public int length
		{
			get { return elements.Count; }
		}

		/// <summary>
		/// By position when name is a number; else the elements whose id or name is name, one of them
		/// when index is given, or the only one.
		/// </summary>
		public object item(object name = null, object index = null)
		{
			if (name == null || name is int || name is short || name is long)
			{
				int position = name == null ? Convert.ToInt32(index) : Convert.ToInt32(name);
				return position >= 0 && position < elements.Count ? elements[position] : null;
			}
			string key = name.ToString();
			ArrayList found = new ArrayList();
			foreach (HTMLGenericElementClass element in elements)
			{
				if (element.Attribute("id") == key || element.Attribute("name") == key)
				{
					found.Add(element);
				}
			}
			if (index != null)
			{
				int position = Convert.ToInt32(index);
				return position >= 0 && position < found.Count ? found[position] : null;
			}
			if (found.Count == 0)
			{
				return null;
			}
			return found.Count == 1 ? found[0] : new HTMLElementCollectionClass(found);
		}

		public IEnumerator GetEnumerator()
		{
			return elements.GetEnumerator();
		}
	}
}
