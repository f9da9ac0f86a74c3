/*
 * Parses a stylesheet into a list of CssRule objects, writes it back out as text, and records
 * parse problems as text. Parse strips comments, turns line breaks and tabs into spaces, and
 * splits on closing braces. Each piece goes to a new CssRule. Notifications raised meanwhile go
 * through ParsingScope, which is opened with this object as its IConvertErrors. Dispose empties
 * the rule list.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.CssModel.Factory;
using System.Windows.Forms;
using ZalmeLin.TemplateManagement.CssModel.Attributes;


namespace ZalmeLin.TemplateManagement.CssModel
{
	public class Css: IConvertErrors,IDisposable
	{
		/// <summary>
		/// Receives a message from each IConvertErrors method below except NotifyUnparsedValues.
		/// Nothing in this class clears it.
		/// </summary>
		StringBuilder errors=new StringBuilder();

		CssRuleCollection rules=new CssRuleCollection();
		public Css()
		{}

		public CssRuleCollection Rules
		{
			get { return rules; }
		}


		public void Parse(string cssText)
		{
			using( new ParsingScope(this) )
			{
				string normalizedCss=NormalizeCss(cssText);
				// Text after the last '}' becomes its own element. So input ending in a closing
				// brace, such as "a{color:red}", splits into "a{color:red" and an empty string.
				string[] rulesText=normalizedCss.Split('}');
				if( rulesText.Length==0 )
				{
					ParsingScope.CurrentConverterErrors.NotifyEmptyRulesArray(cssText);
				}

				foreach (string ruleText in rulesText) 
				{
					// An empty piece is reported together with the whole array, but it is still
					// parsed and added as a rule.
					if( ruleText==string.Empty )
					{
						ParsingScope.CurrentConverterErrors.NotifyEmptyRuleText(rulesText);
					}
					CssRule cssRule=new CssRule();
					cssRule.Parse(ruleText);
					Rules.Add(cssRule);
				}
			}
		
			string errorText=errors.ToString();
			errorText.Length.ToString();
		}

		private string NormalizeCss(string cssText)
		{
			// Comments are removed before whitespace folding. Each \n, \t or \r maps to one space,
			// so the length stays that of the comment-free text and "\r\n" becomes two spaces.
			cssText=RemoveComments(cssText);
			StringBuilder result=new StringBuilder(cssText.Length);
			foreach (char c in cssText) 
			{
				if( c=='\n' || c=='\t' || c=='\r' )
				{
					result.Append(" ");
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}

		private string RemoveComments(string cssText)
		{
			MatchCollection comments=Regex.Matches(cssText,@"(\/\*{1}).*?(\*\/)",RegexOptions.Singleline);
			foreach (Match comment in comments) 
			{
				cssText=cssText.Replace(comment.Value," ");
			}
			return cssText;
		}

		public string CssText
		{
			get
			{
				StringBuilder result=new StringBuilder();
				// Rules are joined in list order with no separator.
				foreach (CssRule cssRule in Rules) 
				{
					result.Append(cssRule.CssText);
				}
				return result.ToString();
			}
		}

		#region IConvertErrors Members
		/// <summary>
		/// Unparsed values are accepted and dropped, and nothing is recorded.
		/// </summary>
		public void NotifyUnparsedValues(ICssAttribute attribute, SpaceSeparatedValues unparsedValues)
		{
		}

		public void NotifyEmptySelector(string ruleText)
		{
			errors.Append(string.Format("NotifyEmptySelector. rule text:{0}",ruleText));
			errors.Append(Environment.NewLine);
		}

		public void NotifyEmptyRuleAttributes(string ruleText)
		{
			errors.Append(string.Format("NotifyEmptyRuleAttributes. rule text:{0}",ruleText));
			errors.Append(Environment.NewLine);
		}

		public void NotifyInvalidAttributeString(string ruleText)
		{
			errors.Append(string.Format("NotifyInvalidAttributeString. rule text:{0}",ruleText));
			errors.Append(Environment.NewLine);
		}

		public void NotifyEmptyAttributeName(string ruleText)
		{
			errors.Append(string.Format("NotifyEmptyAttributeName. rule text:{0}",ruleText));
			errors.Append(Environment.NewLine);
		}

		public void NotifyException(Exception ex)
		{
			errors.Append("NotifyException\n");
			errors.Append(string.Format("message: {0}{1}",ex.Message,Environment.NewLine));
			errors.Append(string.Format("stack trace: {0}",ex.StackTrace));
			errors.Append(Environment.NewLine);
		}

		public void NotifyEmptyRulesArray(string cssText)
		{
			errors.Append(string.Format("NotifyEmptyRulesArray. css text:{0} {1}",Environment.NewLine,cssText));
			errors.Append(Environment.NewLine);
		}

		public void NotifyEmptyRuleText(string[] rules)
		{
			// Writes each element of the split array on its own line, so empty elements appear as
			// blank lines.
			errors.Append("NotifyEmptyRuleText. rules array:\n");
			foreach (string ruleText in rules) 
			{
				errors.Append(ruleText);
				errors.Append(Environment.NewLine);
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Only the rules are cleared; the error buffer keeps its messages.
			rules.Clear();
		}

		#endregion
	}
}
