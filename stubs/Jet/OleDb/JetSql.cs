/*
 * Part of the stand-in for the Jet OLE DB provider: turns the Jet SQL the program writes into
 * SQLite's dialect. Outside quoted text and [names] it changes
 *   SELECT TOP n ...         into  SELECT ... LIMIT n
 *   #MM/dd/yyyy hh:mm:ss#    into  'yyyy-MM-dd HH:mm:ss' (how dates are kept in the file)
 *   True / False             into  1 / 0
 *   LIKE 'pattern'           into  SQLite's LIKE with Jet's wildcards (* and ?); like Jet's,
 *                                  SQLite's LIKE ignores case.
 * [bracketed] names and positional ? markers are the same in both dialects.
 */
using System;
using System.Globalization;
using System.Text;

namespace Stub.Jet.OleDb
{
	public sealed class JetSql
	{
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		private JetSql()
		{
		}

		public static string Translate(string sql)
		{
			StringBuilder result = new StringBuilder(sql.Length + 16);
			string limit = null;
			string previousWord = null;
			bool afterLike = false;
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					int end = EndOfQuoted(sql, i);
					string literal = sql.Substring(i, end - i);
					if (afterLike && c == '\'')
					{
						literal = LikePattern(literal);
					}
					result.Append(literal);
					i = end;
					previousWord = null;
					afterLike = false;
				}
				else if (c == '[')
				{
					int end = sql.IndexOf(']', i);
					end = end == -1 ? sql.Length : end + 1;
					result.Append(sql, i, end - i);
					i = end;
					previousWord = null;
					afterLike = false;
				}
				else if (c == '#' && DateLiteral(sql, i) != null)
				{
					int end = sql.IndexOf('#', i + 1) + 1;
					result.Append('\'').Append(DateLiteral(sql, i)).Append('\'');
					i = end;
					previousWord = null;
					afterLike = false;
				}
				else if (Char.IsLetterOrDigit(c) || c == '_')
				{
					int end = i;
					while (end < sql.Length && (Char.IsLetterOrDigit(sql[end]) || sql[end] == '_'))
					{
						end++;
					}
					string word = sql.Substring(i, end - i);
					string upper = word.ToUpperInvariant();
					if (upper == "TOP" && limit == null && (previousWord == "SELECT" || previousWord == "DISTINCT"))
					{
						int start = end;
						while (start < sql.Length && Char.IsWhiteSpace(sql[start]))
						{
							start++;
						}
						int digits = start;
						while (digits < sql.Length && Char.IsDigit(sql[digits]))
						{
							digits++;
						}
						if (digits > start)
						{
							limit = sql.Substring(start, digits - start);
							i = digits;
							continue;
						}
					}
					if (upper == "TRUE")
					{
						word = "1";
					}
					else if (upper == "FALSE")
					{
						word = "0";
					}
					result.Append(word);
					previousWord = upper;
					afterLike = upper == "LIKE";
					i = end;
				}
				else
				{
					result.Append(c);
					if (!Char.IsWhiteSpace(c))
					{
						previousWord = null;
						afterLike = false;
					}
					i++;
				}
			}
			if (limit != null)
			{
				string text = result.ToString().TrimEnd();
				if (text.EndsWith(";"))
				{
					text = text.Substring(0, text.Length - 1);
				}
				return text + " LIMIT " + limit;
			}
			return result.ToString();
		}

		/// <summary>
		/// Index just past the closing quote; a doubled quote stays inside the text.
		/// </summary>
		private static int EndOfQuoted(string sql, int start)
		{
			char quote = sql[start];
			int i = start + 1;
			while (i < sql.Length)
			{
				if (sql[i] == quote)
				{
					if (i + 1 < sql.Length && sql[i + 1] == quote)
					{
						i += 2;
						continue;
					}
					return i + 1;
				}
				i++;
			}
			return sql.Length;
		}

		/// <summary>
		/// The date of a Jet #date# literal starting at start, as kept in the file; null if the
		/// text there is no date literal.
		/// </summary>
		private static string DateLiteral(string sql, int start)
		{
			int end = sql.IndexOf('#', start + 1);
			if (end == -1)
			{
				return null;
			}
			string text = sql.Substring(start + 1, end - start - 1).Trim();
			DateTime date;
			// Jet reads a #date# the US way, month first.
			if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date)
				|| DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date))
			{
				return date.ToString(DateFormat, CultureInfo.InvariantCulture);
			}
			return null;
		}

		/// <summary>
		/// A Jet LIKE pattern ('...' with * and ? wildcards, [x] for a literal x) as a SQLite one,
		/// with an ESCAPE clause where SQLite's own wildcards stand as plain characters.
		/// </summary>
		private static string LikePattern(string literal)
		{
			string body = literal.Substring(1, literal.Length - 2);
			StringBuilder pattern = new StringBuilder(body.Length + 8);
			bool escaped = false;
			for (int i = 0; i < body.Length; i++)
			{
				char c = body[i];
				if (c == '*')
				{
					pattern.Append('%');
				}
				else if (c == '?')
				{
					pattern.Append('_');
				}
				else
				{
					if (c == '[' && i + 2 < body.Length && body[i + 2] == ']')
					{
						c = body[i + 1];
						i += 2;
					}
					if (c == '%' || c == '_' || c == '\\')
					{
						pattern.Append('\\');
						escaped = true;
					}
					pattern.Append(c);
				}
			}
			return "'" + pattern + "'" + (escaped ? " ESCAPE '\\'" : "");
		}
	}
}
