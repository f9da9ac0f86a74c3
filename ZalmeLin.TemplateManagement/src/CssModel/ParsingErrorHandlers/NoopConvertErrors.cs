/*
 * Error sink for CSS conversion that only logs each reported problem as a warning through NLog and
 * never throws, so parsing carries on after every notification. The methods are independent and
 * share only the static logger.
 */
using System;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.TemplateManagement.CssModel.ParsingErrorHandlers
{
	/// <summary>
	/// Ничего не делающий обработчик ошибок конвертации
	/// </summary>
	public class NoopConvertErrors:IConvertErrors
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(NoopConvertErrors));

		public NoopConvertErrors()
		{
		}

		#region IConvertErrors Members

		public void NotifyUnparsedValues(SpaceSeparatedValues unparsedValues)
		{
			// An empty list of leftovers produces no warning. The overload below, which names an
			// attribute, logs regardless of count.
			if (unparsedValues.Count>0)
			{
				Logger.Warn(string.Format("NotifyUnparsedValues: Values '{0}'", unparsedValues));
			}
		}

		public void NotifyUnparsedValues(ICssAttribute attribute, SpaceSeparatedValues unparsedValues)
		{
			Logger.Warn(string.Format("NotifyUnparsedValues: Values '{0}'. Attribute {1}", unparsedValues, attribute));
		}

		public void NotifyEmptySelector(string ruleText)
		{
			Logger.Warn(string.Format("NotifyEmptySelector: RuleText '{0}'", ruleText));
		}

		public void NotifyEmptyRuleAttributes(string ruleText)
		{
			Logger.Warn(string.Format("NotifyEmptyRuleAttributes: RuleText '{0}'", ruleText));
		}

		public void NotifyInvalidAttributeString(string ruleText)
		{
			Logger.Warn(string.Format("NotifyInvalidAttributeString: RuleText '{0}'", ruleText));
		}

		public void NotifyEmptyAttributeName(string ruleText)
		{
			Logger.Warn(string.Format("NotifyEmptyAttributeName: RuleText '{0}'", ruleText));
		}

		public void NotifyException(Exception ex)
		{
			// The exception goes to the log with its details instead of propagating.
			Logger.WarnException("NotifyException: ", ex);
		}

		public void NotifyEmptyRulesArray(string cssText)
		{
			Logger.Warn(string.Format("NotifyEmptyRulesArray: RuleList '{0}'", cssText));
		}
		public void NotifyEmptyRuleText(string[] rules)
		{
			Logger.Warn(string.Format("NotifyEmptyRuleText: RuleList '{0}'", rules));
		}
		#endregion
	}
}
