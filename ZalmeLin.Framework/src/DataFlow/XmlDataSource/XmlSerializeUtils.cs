/*
 * Collects the element and attribute names of the entity XML format in one place, and builds
 * readers over XML strings.
 */
using System.IO;
using System.Xml;

namespace ZalmeLin.Framework.DataFlow.XmlDataSource
{
	public class XmlSerializeUtils
	{
		public static readonly string ICollectionTag = "i-collection";
		public static readonly string ICollectionTypeNameTag = "i-collection-type-name";
		public static readonly string ICollectionItemTag = "item";
		public static readonly string ICollectionSizeTag = "i-collection-size";
		public static readonly string IEntityObjectTag = "i-entity";
		public static readonly string ClassNameTag = "class-name";

		public static readonly string XTypeNameAttribue = "x-type";

		public static readonly string ObjectWrapperValueNameTag = "w-value";

		public static XmlReader CreateReader(string xml)
		{
			StringReader sr = new StringReader(xml);
			XmlTextReader reader = new XmlTextReader(sr);
			// With the resolver cleared, the reader does not fetch external resources that the
			// text refers to.
			reader.XmlResolver = null;
			return reader;
		}
	}
}
