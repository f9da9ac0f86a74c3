using System;

namespace ZalmeLin.Framework.DB
{
	/// <summary>
	/// Thrown when the database fails to run a statement. Its message is the database's own
	/// message, which callers parse (foreign key errors); the statement is kept beside it.
	/// </summary>
	public class DbException : BaseException
	{
		private string sql;
		private object[] values;

		public DbException(string message, string sql) : base(message)
		{
			this.sql = sql;
		}

		public DbException(string sql, object[] values, Exception innerException)
			: base(innerException.Message, innerException)
		{
			this.sql = sql;
			this.values = values;
		}

		public string Sql
		{
			get { return sql; }
		}

		public object[] Values
		{
			get { return values; }
		}

		public override string ToString()
		{
			return base.ToString() + "\r\n" + Utils.ComposeSqlDescription(sql, values);
		}
	}
}
