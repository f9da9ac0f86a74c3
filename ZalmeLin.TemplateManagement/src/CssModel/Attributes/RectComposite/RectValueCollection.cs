/*
 * Exposes one to four positional values as named sides by looking up each side in the mapping
 * chosen for the value count. Its text keeps the values as they were listed, not expanded to four.
 */
using System;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectValueCollection : AbstractStringValueCollection
	{
		private RectMapping mapping;
		private IList values;
		public RectValueCollection(string baseName, System.Collections.IList values)
		{
			this.mapping = RectMappingManager.GetMapping(baseName, values.Count);
			this.values = values;
		}
		public override string this[string htmlName]
		{
			get
			{
				int valueIndex = mapping[htmlName];
				return (string)values[valueIndex];
			}
		}
		public override ICollection HtmlNames
		{
			get{ return mapping.HtmlNames;}
		}

		public override string ToString()
		{
			return new SpaceSeparatedValues(values).ToString();
		}
	}
}
