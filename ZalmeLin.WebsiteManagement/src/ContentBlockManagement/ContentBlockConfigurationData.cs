/*
 * Collects plain-text values by id and renders them as one "data" element with an "item" child for
 * each entry, each child carrying its id as an attribute.
 */
using System.Collections;
using System.Xml;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockConfigurationData
	{
		/// <summary>
		/// Hashtable.Add throws on a duplicate or null id. Enumeration order is not insertion
		/// order, so the order of items in the output is not fixed.
		/// </summary>
		private Hashtable data = new Hashtable();

		public ContentBlockConfigurationData() {}

		public void Add(string id, string plainText)
		{
			data.Add(id, plainText);
		}

		public XmlElement ToXml() {
			XmlElement result = XmlUtils.CreateElement(DataElementName);

			foreach (DictionaryEntry entry in data) {
				string plainText = (string)entry.Value;
				XmlElement element = XmlUtils.CreateTextElement(ItemElementName, plainText);
				XmlUtils.AddAttributes(element, new string[] {IdAttributeName, (string)entry.Key});

				XmlUtils.AppendNode(result, element);
			}

			return result;
		}

		public static readonly string DataElementName = "data";
		public static readonly string ItemElementName = "item";
		public static readonly string IdAttributeName = "id";
	}
}
