using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Base of the entities stored in a database table: names the table and the primary key
	/// and composes the query that reads the entity.
	/// </summary>
	public abstract class AbstractDbEntity : AbstractEntity
	{
		private static readonly Regex OrderBeforeWhere = new Regex(@"\s(order\s+by\s.*?)\s+(where\s.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public AbstractDbEntity()
		{
		}

		#region DbObject
		/// <summary>
		/// Name of the table the entity is stored in.
		/// </summary>
		public string DbObject
		{
			get
			{
				return GetDbObject();
			}
		}

		protected virtual string GetDbObject()
		{
			return GetType().Name;
		}
		#endregion

		#region Query
		/// <summary>
		/// Query that reads the entity, with its parameters written as :name.
		/// </summary>
		public string DefaultSelectQuery
		{
			get
			{
				return FixOrderWithWhereSelectBug(GetDefaultSelectQuery());
			}
		}

		protected abstract string GetDefaultSelectQuery();

		/// <summary>
		/// Called when a value the default query depends on has changed. The query is composed
		/// anew on every read of <see cref="DefaultSelectQuery"/>, so nothing is kept to be dropped.
		/// </summary>
		protected void RefreshDefaultSelectQuery()
		{
		}

		/// <summary>
		/// Subclasses append a WHERE clause to a base query that may already end with an
		/// ORDER BY clause; this moves the ORDER BY clause behind the WHERE clause.
		/// </summary>
		public static string FixOrderWithWhereSelectBug(string query)
		{
			if (query == null)
			{
				return null;
			}
			Match match = OrderBeforeWhere.Match(query);
			if (!match.Success)
			{
				return query;
			}
			return query.Substring(0, match.Index) + " " + match.Groups[2].Value.TrimEnd() + " " + match.Groups[1].Value.Trim();
		}
		#endregion

		#region Primary key
		/// <summary>
		/// Names of the primary key properties; a new list on every call, subclasses add to it.
		/// </summary>
		public virtual IList GetPkNames()
		{
			return new ArrayList();
		}

		/// <summary>
		/// True when the primary key columns are written by INSERT and UPDATE statements.
		/// Keys come from the Sequence table, so they are written by default.
		/// </summary>
		public virtual bool IsPkUpdatable()
		{
			return true;
		}
		#endregion
	}
}
