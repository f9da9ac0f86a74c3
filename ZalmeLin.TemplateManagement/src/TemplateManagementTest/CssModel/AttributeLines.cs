/*
 * Test helper that splits a declaration block on semicolons, trims and lowercases each line, and
 * sorts the lines by their attribute's position in a freshly built CssStyle. This lets texts be
 * compared regardless of declaration order.
 */
using System;
using System.Text;
using System.Collections;
using ZalmeLin.TemplateManagement.CssModel;

namespace TemplateManagementTest.CssModel
{
	/// <summary>
	/// Summary description for AttributeLines.
	/// </summary>
	public class AttributeLines: IComparer
	{
		private static CssStyle blankStyle = null;
		public static CssStyle BlankStyle
		{
			get
			{
				if (blankStyle==null)
				{
					blankStyle = new CssStyle();
				}
				return blankStyle;
			}
		}

		private ArrayList lines = new ArrayList();
		public AttributeLines()
		{
		}
		public static string Trim(string value)
		{
			return value.Trim(new char[] {'\r', '\t', '\n', ' '});
		}
		
		public void Parse(string attributesText)
		{
			lines.Clear();
			foreach(string s in attributesText.Split(new char[] {';'}))
			{
				string item = Trim(s).ToLower();
				if (item.Length > 0 )
				{
					lines.Add(item);
				}
			}
			lines.Sort(this);
		}
		
		private static int GetIndex(string attributeLine)
		{
			// The name is everything before the first colon, untrimmed, so color : red looks up
			// color with a trailing space. An unknown name makes the indexer throw.
			string htmlName = attributeLine.Split(new char[] {':'})[0];
			ICssAttribute attr = BlankStyle.Attributes[htmlName];
			return BlankStyle.Attributes.IndexOf(attr);
		}

		#region IComparer Members

		public int Compare(object x, object y)
		{
			int ix = GetIndex((string)x);
			int iy = GetIndex((string)y);
			// Lines for the same attribute compare equal, and ArrayList.Sort does not keep their
			// relative order.
			return ix.CompareTo(iy);
		}

		#endregion
		public override string ToString()
		{
			StringBuilder lineText = new StringBuilder();
			foreach(string l in lines)
			{
				lineText.Append("\t");
				lineText.Append(l);
				lineText.Append(";");
				lineText.Append(Environment.NewLine);
			}
			return lineText.ToString();
		}
	}
}
