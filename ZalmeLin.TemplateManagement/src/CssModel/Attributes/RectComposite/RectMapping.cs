/*
 * Maps the four side names, formed by inserting top, right, bottom and left into a base-name
 * pattern, to positions in a shorthand value list.
 */
using System;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectMapping
	{		
		private string baseName;
		private IDictionary nameToIndex = new Hashtable();

		public RectMapping(string baseName, int top,int right,int bottom,int left)
		{
			this.baseName = baseName;
			Add("top", top);
			Add("right", right);
			Add("bottom", bottom);
			Add("left", left);
		}
		private void Add(string subName, int mapIndex)
		{
			// baseName is a format pattern, so margin-{0} gives margin-top. If the pattern had no
			// placeholder, every side would get the same name and Hashtable.Add would throw.
			string name = string.Format(baseName, subName);
			nameToIndex.Add(name, mapIndex);
			htmlNames.Add(name);
		}
		private ArrayList htmlNames = new ArrayList();

		public IList HtmlNames
		{
			get{ return htmlNames; }
		}

		public int this[string htmlName]
		{
			get
			{
				if(!nameToIndex.Contains(htmlName)) throw new ArgumentOutOfRangeException("htmlName", htmlName);
				return (int)nameToIndex[htmlName]; 
			}
		}
	}
}
