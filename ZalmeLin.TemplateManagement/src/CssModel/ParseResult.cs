/*
 * Reports the outcome of one parse step over space-separated values: what was parsed, at which
 * index, and what text remains.
 */
using System;
namespace ZalmeLin.TemplateManagement.CssModel
{
	public class ParseResult
	{
		/// <summary>
		/// Creates <see cref="ParseResult"/> in a case when required value was not found.
		/// </summary>
		public static ParseResult CreateNotFound(SpaceSeparatedValues unparsedValues)
		{
			// A not-found result has no parsed values and an index of -1, so HasParsedValues is
			// false while the unparsed input is kept.
			return new ParseResult(unparsedValues,null,-1);
		}

		SpaceSeparatedValues unparsedValues;
		IStringValueCollection parsedValues;
		int index;

		public ParseResult(SpaceSeparatedValues unparsedValues,IStringValueCollection parsedValues,int index)
		{
			this.unparsedValues=unparsedValues;
			this.parsedValues=parsedValues;
			this.index=index;
		}

		public IStringValueCollection ParsedValues
		{
			get { return parsedValues; }
		}

		public int Index
		{
			get { return index; }
		}

		public bool HasParsedValues
		{
			get { return parsedValues!=null; }
		}

		public SpaceSeparatedValues UnparsedValues
		{
			get { return unparsedValues; }
		}
	}
}
