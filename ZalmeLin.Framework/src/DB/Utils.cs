/*
 * Static helpers that build SQL text and describe it for logs. NormalizeParams rewrites :name
 * parameters into ? markers and returns the names in order. FindToken finds a keyword outside
 * strings, brackets and parentheses, which lets AddToWhere extend an existing WHERE.
 * ComposeSqlDescription uses GetObjectValueWithType to print each parameter with its type.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.DB
{
	public class Utils
	{
		public static string ComposeSqlDescription(string sql, object[] parameters)
		{
			if(StringUtils.IsEmpty(sql))
			{
				return "";
			}
			else
			{
				System.Text.StringBuilder composer = new System.Text.StringBuilder();
				composer.Append("SQL:\r\n");
				composer.Append(sql);
				// For one int parameter 5 the output is SQL:, the text, Parameters:, then the line
				// [0]=(Int32) <5>. Strings are shown in double quotes.
				if(parameters != null && parameters.Length > 0)
				{
					composer.Append("\r\nParameters:\r\n");
					for(int i=0;  i < parameters.Length;  i++)
					{
						object param = parameters[i];
						composer.Append("[" + i + "]=");
						composer.Append(GetObjectValueWithType(param) + "\r\n");
					}
				}
				return composer.ToString();
			}
		}
		public static string GetObjectValueWithType(object value)
		{
			if(ObjectUtils.IsEmpty(value))
			{
				return "Null";
			}
			else
			{
				string str;
				Type type = value.GetType();
				if (value is DateTime)
				{
					System.DateTime d = (DateTime)value;
					str = d.ToString("yyyy/MM/dd HH:mm:ss.ffff");
				}
				else
				{
					str = (value is string) ? "\"" + (string) value + "\"" : value.ToString();
				}
				string parameter = str;
				return "(" + type.Name + ") <" + parameter + ">";
			}
		}

		public static string TrimSpace(string s)
		{
			return (s == null) ? null : s.Trim(new char[] {' ', '\n', '\r', '\t'});
		}
		public static string TrimPrefix(string s, string prefix)
		{
			string tmp = s;
			if(ObjectUtils.NotEmpty(s) && ObjectUtils.NotEmpty(prefix) && s.StartsWith(prefix))
			{
				tmp = s.Substring(prefix.Length);
			}
			return tmp;
		}
		public static string TrimSuffix(string s, string suffix)
		{
			string tmp = s;
			if(ObjectUtils.NotEmpty(s) && ObjectUtils.NotEmpty(suffix) && s.EndsWith(suffix))
			{
				tmp = s.Substring(0, s.Length - suffix.Length);
			}
			return tmp;
		}
		/// <summary>
		/// Quotes toggle string state and square brackets track depth, so a colon inside '...' or
		/// [...] is copied as is. Any other colon starts a name made of letters, digits, _ and #,
		/// which is held back instead of copied. The first other character ends the name, emits ?,
		/// and is itself copied. Example: where a = :id and b = 'x:y' becomes where a = ? and b =
		/// 'x:y' with names [id].
		/// </summary>
		public static void NormalizeParams(string sql, out string preparedSql, out IList paramNameList)
		{
			paramNameList = new ArrayList();
			System.Text.StringBuilder composer = new System.Text.StringBuilder(sql.Length);
			bool insideString = false;
			int nameBegin = -1;
			int nameEnd = -1;
			int paramCount = 0;
			int barCount = 0;
			for(int i = 0;  i < sql.Length;  i++)
			{
				char c = sql[i];
				if((c == '\'') && (nameBegin < 0))
				{
					insideString = !insideString;
				}
				else if(!insideString && (c == '['))
				{
					barCount++;
				}
				else if(!insideString && (c == ']'))
				{
					barCount--;
				}
				else if(!insideString && barCount == 0 && (c == ':'))
				{
					nameBegin = i;
				}
				else if((nameBegin >= 0) && (!char.IsLetterOrDigit(c)) && (c != '_') && (c != '#'))
				{
					nameEnd = i - 1;
				}

				if((nameBegin >= 0) && (nameEnd >= 0))
				{
					composer.Append("?");
					paramNameList.Add(sql.Substring(nameBegin + 1, nameEnd - nameBegin));
					nameBegin = -1;
					nameEnd = -1;
					paramCount++;
				}

				if(nameBegin == -1)
				{
					composer.Append(c);
				}
			};
			// A name that runs to the end of the text has no ending character, so it is flushed
			// here.
			if(nameBegin >= 0)
			{
				composer.Append("?");
				paramNameList.Add(sql.Substring(nameBegin + 1));
			}
			preparedSql = composer.ToString();
		}
		public static string ComposeQuery(string columnList, string tableList, string whereClause, string orderByClause, string groupByClause, string havingClause)
		{
			string res;
			// Each optional clause is added only when it holds more than whitespace, so a where of
			// " " is dropped. The from list is always written.
			res = 
				"select " + columnList + "\r\n" + 
				"  from " + tableList + "\r\n" + 
				((ObjectUtils.NotEmpty(TrimSpace(whereClause))) ? " where " + whereClause + "\r\n" : "") + 
				((ObjectUtils.NotEmpty(TrimSpace(groupByClause))) ? " group by " + groupByClause + "\r\n" : "") + 
				((ObjectUtils.NotEmpty(TrimSpace(havingClause))) ? " having " + havingClause + "\r\n" : "")+ 
				((ObjectUtils.NotEmpty(TrimSpace(orderByClause))) ? " order by " + orderByClause : "");
			return (res);
		}
		public static string AddToWhere(string queryText, string where)
		{
			if(StringUtils.IsEmpty(where))
			{
				return queryText;
			}
			// Example: select * from t where a=1 with b=2 becomes select * from t where (  a=1 ),
			// then a line break and AND (b=2). With no WHERE, the condition is added as a new
			// WHERE before any GROUP BY or ORDER BY.
			int whereIndex = FindToken(queryText, "WHERE");
			int tailIndex = FindToken(queryText, "GROUP BY");
			if(tailIndex == -1)
			{
				tailIndex = FindToken(queryText, "ORDER BY");
			}
			if(tailIndex == -1 || tailIndex < whereIndex)
			{
				tailIndex = queryText.Length;
			}
			string tail = queryText.Substring(tailIndex);
			if(tail.Length > 0)
			{
				tail = "\r\n" + tail;
			}
			if(whereIndex == -1)
			{
				return queryText.Substring(0, tailIndex) + "\r\n" + " WHERE (" + where + ")" + tail;
			}
			else
			{
				return queryText.Substring(0, whereIndex + 5)
					+ " ( " + queryText.Substring(whereIndex + 5, tailIndex - whereIndex - 5) + " )\r\n" + " AND (" + where + ")" + tail;
			}
		}
		public static string ComposeWhereClause(string where1, string where2)
		{
			if(StringUtils.IsEmpty(where2))
			{
				return where1;
			}
			else
			{
				if(StringUtils.IsEmpty(where1))
				{
					return where2;
				}
				else
				{
					return string.Format(@"({0}) and ({1})", where1, where2);
				}
			}
		}
		/// <summary>
		/// Matches case-insensitively at the token's last character, only at paren and bracket
		/// depth zero outside quotes. The token must start the text or follow whitespace. For
		/// select a from t where x=1 and WHERE, the match ends at index 20 and 16 is returned. -1
		/// means not found.
		/// </summary>
		public static int FindToken(string s, string token)
		{
			string up = s.ToUpper();
			string upToken = token.ToUpper();
			bool insideString = false;
			int parenCount = 0;
			int barCount = 0;
			for(int i = 0; i < up.Length;  i++)
			{
				char c = up[i];
				if(c == '\'')
				{
					insideString = !insideString;
				}
				else if(!insideString && (c == '('))
				{
					parenCount++;
				}
				else if(!insideString && (c == ')'))
				{
					parenCount--;
				}
				else if(!insideString && (c == '['))
				{
					barCount++;
				}
				else if(!insideString && (c == ']'))
				{
					barCount--;
				}
				else if(!insideString && barCount == 0 && parenCount == 0 && i + 1 >= upToken.Length)
				{
					if(i + 1 == upToken.Length || char.IsWhiteSpace(up[i - upToken.Length]))
					{
						if(up.Substring(0, i + 1).EndsWith(upToken))
						{
							return i - upToken.Length + 1;
						}
					}
				}
			}  // end for
			return -1;
		}
	}
}
