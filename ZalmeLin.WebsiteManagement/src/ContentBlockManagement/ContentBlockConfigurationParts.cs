/*
 * Records display flags for layouts and fields under prefixed keys. It renders them as a "parts"
 * element whose "item" children hold "display" or "none", with the prefixed key as the id
 * attribute.
 */
using System.Collections;
using System.Xml;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockConfigurationParts
	{
		private Hashtable parts = new Hashtable();

		public ContentBlockConfigurationParts() {}

		/// <summary>
		/// Only the layout at index choused is flagged true. For example, choused 1 with "a", "b",
		/// "c" stores layout:a false, layout:b true and layout:c false. An index outside the range
		/// leaves every layout false.
		/// </summary>
		public void AddLayout(int choused, params string[] existedLayouts)
		{
			for (int i = 0; i < existedLayouts.Length; i++)
			{
				string existedLayout = existedLayouts[i];
				// The prefixes keep a layout and a field with the same name from colliding, but
				// repeating a layout name still throws from Hashtable.Add.
				parts.Add(LayoutPrefix + existedLayout, i == choused);
			}
		}

		public void AddField(string fieldName, bool display)
		{
			parts.Add(FieldPrefix + fieldName, display);
		}

		public XmlElement ToXml() {
			XmlElement result = XmlUtils.CreateElement(PartsElementName);

			foreach (DictionaryEntry entry in parts) {
				string value = (bool)entry.Value ? DisplayYesText : DisplayNoText;
				XmlElement element = XmlUtils.CreateTextElement(ItemElementName, value);
				XmlUtils.AddAttributes(element, new string[] {IdAttributeName, (string)entry.Key});

				XmlUtils.AppendNode(result, element);
			}

			return result;
		}

		public static readonly string PartsElementName = "parts";
		public static readonly string ItemElementName = "item";
		public static readonly string DisplayYesText = "display";
		public static readonly string DisplayNoText = "none";
		public static readonly string IdAttributeName = "id";
		public static readonly string FieldPrefix = "field:";
		public static readonly string LayoutPrefix = "layout:";
	}
}
