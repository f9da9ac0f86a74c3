/*
 * Stand-in for the Jet OLE DB provider's transaction: a SQLite transaction on the catalogue file.
 */
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Stub.Jet.OleDb
{
	/// <summary>
	/// Wraps a SQLite transaction that OleDbCommand binds through Inner; unlike Commit, Rollback
	/// passes SQLite errors through untranslated.
	/// </summary>
	public class OleDbTransaction : DbTransaction
	{
		private OleDbConnection connection;
		private SqliteTransaction inner;
		private IsolationLevel isolationLevel;

		internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			this.inner = inner;
			this.isolationLevel = isolationLevel;
		}

		internal SqliteTransaction Inner
		{
			get
			{
				return inner;
			}
		}

		protected override DbConnection DbConnection
		{
			get
			{
				return connection;
			}
		}

		public override IsolationLevel IsolationLevel
		{
			get
			{
				return isolationLevel;
			}
		}

		public override void Commit()
		{
			try
			{
				inner.Commit();
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public override void Rollback()
		{
			inner.Rollback();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				inner.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
