/*
 * Rewrites CSS text with each rule's declarations sorted through AttributeLines, putting each
 * selector and its braces on their own lines.
 */
using System;
using System.Text;

namespace TemplateManagementTest.CssModel
{
	/// <summary>
	/// Summary description for AttributeSorter.
	/// </summary>
	public class AttributeSorter
	{
		public AttributeSorter()
		{
		}

		public string Sort(string input)
		{
			StringBuilder result = new StringBuilder();

			AttributeLines lines = new AttributeLines();
			foreach(string s in input.Split(new char[] {'{'}))
			{
				int end = s.IndexOf('}');
				if (end >= 0)
				{
					string attributes = s.Substring(0, end);
					lines.Parse(attributes);
					result.Append(lines);
					result.Append("}");
					result.Append(Environment.NewLine);
				}

				// For a chunk with no closing brace, end is -1, so the whole chunk is the
				// selector. Example: a{p}b{q} splits into a, p}b and q}.
				string selector=s.Substring(end+1);
				selector=AttributeLines.Trim(selector);
				if (selector.Length > 0)
				{
					result.Append(selector);
					result.Append(Environment.NewLine);
					result.Append('{');
					result.Append(Environment.NewLine);
				}
			}
			return result.ToString();	
		}
	}
}
