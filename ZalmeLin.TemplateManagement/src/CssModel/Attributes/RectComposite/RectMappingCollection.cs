/*
 * Holds the side-to-position maps for one, two, three and four listed values. For example, with
 * two values, top and bottom read position 0, and right and left read position 1.
 */
namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectMappingCollection
	{
		public RectMappingCollection(string baseName)
		{
			mappings[0] = new RectMapping(baseName, 0,0,0,0);
			mappings[1] = new RectMapping(baseName, 0,1,0,1);
			mappings[2] = new RectMapping(baseName, 0,1,2,1);
			mappings[3] = new RectMapping(baseName, 0,1,2,3);
		}
		RectMapping[] mappings= new RectMapping[4];
		public RectMapping this[int index]
		{
			get{ return mappings[index]; }
		}
	}
}
