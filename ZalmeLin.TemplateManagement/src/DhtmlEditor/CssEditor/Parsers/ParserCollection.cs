/*
 * Ordered list of parsers, filled through the params constructor or Add, with lookup by position
 * or by HtmlName.
 */
using System;
using System.Collections;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.ParsingErrorHandlers;

namespace DhtmlEditor.CssEditor.Parsers
{
	/// <summary>
	/// Summary description for ParserCollection.
	/// </summary>
	public class ParserCollection: IParserCollection
	{
		private IList parsers = new ArrayList();
		public ParserCollection(params IParser[] parsers)
		{
			foreach(IParser p in parsers)
			{
				this.Add(p);
			}
		}

		public void Add(IParser parser)
		{
			parsers.Add(parser);
		}

		public IEnumerator GetEnumerator()
		{
			return parsers.GetEnumerator();
		}
		
		/// <summary>
		/// Returns the first parser with an equal name, so with duplicates the earliest added wins,
		/// and a null name matches a parser whose name is null. No match throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public IParser this[string htmlName]
		{
			get
			{
				foreach(IParser p in parsers)
				{
					if (p.HtmlName == htmlName)
					{
						return p;
					}
				}
				throw new ArgumentOutOfRangeException("htmlName", htmlName);
			}
		}

		#region IParserCollection Members


		/// <summary>
		/// Gives -1 when the parser is not in the list, as ArrayList.IndexOf does.
		/// </summary>
		public int IndexOf(IParser parser)
		{
			return parsers.IndexOf(parser);
		}
		
		public IParser this[int index]
		{
			get
			{
				return (IParser)parsers[index];
			}
		}

		public int Count
		{
			get
			{
				return parsers.Count;
			}
		}

		#endregion
	}
}
