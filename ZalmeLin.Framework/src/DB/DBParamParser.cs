using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace ZalmeLin.Framework.DB
{
	/// <summary>
	/// Finds and fills the :name parameters of a query.
	/// </summary>
	public class DBParamParser
	{
		private DBParamParser()
		{
		}

		/// <summary>
		/// Names of the parameters in the order they appear, without the colon. With
		/// <paramref name="unique"/> a name used more than once is listed once.
		/// </summary>
		public static IList GetList(string sql, bool unique)
		{
			string preparedSql;
			IList names;
			Utils.NormalizeParams(sql, out preparedSql, out names);
			if (!unique)
			{
				return names;
			}
			ArrayList result = new ArrayList();
			foreach (string name in names)
			{
				if (!result.Contains(name))
				{
					result.Add(name);
				}
			}
			return result;
		}

		/// <summary>
		/// Writes the values into the query text in place of :name, also inside quotes
		/// (a string key is written as ':PK__Name'). Quotes in the values are doubled.
		/// </summary>
		public static string ReplaceParameters(string sql, NameValueCollection values)
		{
			string[] names = values.AllKeys;
			// longer names first, so that :Id does not replace the start of :IdName
			Array.Sort(names, new LengthDescendingComparer());
			foreach (string name in names)
			{
				string value = values[name] == null ? string.Empty : values[name].Replace("'", "''");
				sql = Regex.Replace(sql, ":" + Regex.Escape(name) + "(?![A-Za-z0-9_#])", value.Replace("$", "$$"));
			}
			return sql;
		}

		private class LengthDescendingComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((string)y).Length - ((string)x).Length;
			}
		}
	}
}
