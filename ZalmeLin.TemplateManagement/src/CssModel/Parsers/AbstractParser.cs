/*
 * Base for the CSS value parsers. Parse caches results per input, resets the builder, lets a
 * subclass consume tokens and reports what remains. Subclasses consume tokens either by running
 * child parsers through RunAggregateParser or by removing single values through AddParsedValue;
 * both shrink ValuesToParse and lower the lowest matched index. The instance keeps its parse state
 * in fields, so one parse must finish before the next starts on the same object.
 */
using System;

namespace ZalmeLin.TemplateManagement.CssModel.Parsers
{
	public abstract class AbstractParser : IParser
	{
		private SpaceSeparatedValues valuesToParse;
		private IStringValueCollectionBuilder resultBuilder;
		private int parsedValuesIndex;
		
		protected abstract void PerformParse();
		protected abstract IStringValueCollectionBuilder CreateResultBuilder();
		private ZalmeLin.Framework.CommonUtils.Cash.ObjectCash parseResultCashe = new ZalmeLin.Framework.CommonUtils.Cash.ObjectCash();

		protected ParseResult RunAggregateParser(IParser parser)
		{
			ParseResult parseResult = parser.Parse(ValuesToParse);
			if(parseResult.HasParsedValues)
			{
				// A named child stores its whole result as one text entry under its name, while an
				// unnamed child's entries are copied one by one.
				if(parser.HtmlName != null)
				{
					resultBuilder.Add(parser.HtmlName, parseResult.ParsedValues.ToString());
				}
				else
				{
					foreach(string htmlName in parseResult.ParsedValues.HtmlNames)
					{
						resultBuilder.Add(htmlName, parseResult.ParsedValues[htmlName]);
					}
				}
				parsedValuesIndex = Math.Min(parsedValuesIndex, parseResult.Index);
				valuesToParse = parseResult.UnparsedValues;
			}
			return parseResult;
		}
		protected void AddParsedValues(IStringValueCollection values)
		{
			foreach(string htmlName in values.HtmlNames)
			{
				AddParsedValue(htmlName, values[htmlName]);
			}
		}
		protected void AddParsedValue(string htmlName, string value)
		{
			SpaceSeparatedValues valueToRemove = SpaceSeparatedValues.Create(value);
			// Throws if the value's tokens are not found as a run in the remaining values.
			int index = valuesToParse.IndexOf(valueToRemove);
			if(index < 0)
			{
				throw new InvalidOperationException(String.Format("value {0}, htmlName {2} not found in {1}", value, valuesToParse,htmlName));
			}
			parsedValuesIndex = Math.Min(parsedValuesIndex, index);
			int removeLength = valueToRemove.Count;

			valuesToParse = valuesToParse.Remove(index,removeLength);
			resultBuilder.Add(htmlName, value);
		}
		public abstract string HtmlName {get;}
		protected virtual void BeforeParse()
		{
			if(resultBuilder == null) resultBuilder = CreateResultBuilder();
			// int.MaxValue means nothing matched; Parse turns that into a not-found result over
			// the original input.
			parsedValuesIndex = int.MaxValue;
			resultBuilder.Reset();
		}
		protected SpaceSeparatedValues ValuesToParse
		{
			get{ return valuesToParse; }
		}
		#region Parse


		public ParseResult Parse(SpaceSeparatedValues spaceSeparatedValues)
		{
			ParseResult parseResult = (ParseResult)parseResultCashe[spaceSeparatedValues];
			if(parseResult != null) return parseResult;

			valuesToParse = spaceSeparatedValues;
			BeforeParse();
			PerformParse();
			if(parsedValuesIndex != int.MaxValue)
			{
				parseResult = new ParseResult(valuesToParse, resultBuilder.Result, parsedValuesIndex);
			}
			else
			{
				parseResult = ParseResult.CreateNotFound(spaceSeparatedValues);
			}
			
			// Not-found results are cached as well.
			parseResultCashe[spaceSeparatedValues] = parseResult;
			return parseResult;
		}
		#endregion
	}
}
