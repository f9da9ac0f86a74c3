/*
 * Keeps one mapping collection per base name in a static table and picks the mapping by value
 * count, so valuesCount must be between 1 and 4.
 */
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectMappingManager
	{
		public static RectMapping GetMapping(string baseName, int valuesCount)
		{
			RectMappingCollection mappingCollection = (RectMappingCollection)baseNameToMappingCollection[baseName];
			if(mappingCollection == null)
			{
				mappingCollection = new RectMappingCollection(baseName);
				baseNameToMappingCollection.Add(baseName, mappingCollection);
			}
			return mappingCollection[valuesCount-1];
		}
		private static IDictionary baseNameToMappingCollection = new Hashtable();
	}
}
