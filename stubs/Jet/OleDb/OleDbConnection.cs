/*
 * Stand-in for the Jet OLE DB provider's connection (System.Data.OleDb on Windows). Jet does not
 * exist on Linux, so the catalogue file named by "Data Source=" in the Jet connection string is
 * opened as a SQLite database through Mono.Data.Sqlite. Like Jet, it refuses a file that does not
 * exist, and it enforces the relationships (foreign keys) stored in the file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Stub.Jet.OleDb
{
	public class OleDbConnection : DbConnection
	{
		#region Fields
		private string connectionString = "";
		private SqliteConnection inner = null;
		#endregion

		#region Constructors
		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}
		#endregion

		#region Properties
		public override string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				if (State != ConnectionState.Closed)
				{
					throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property while the connection is open.");
				}
				connectionString = value == null ? "" : value;
			}
		}

		/// <summary>
		/// The file the Jet connection string names under "Data Source".
		/// </summary>
		public override string DataSource
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder.ConnectionString = connectionString;
				object value;
				if (builder.TryGetValue("Data Source", out value))
				{
					return Convert.ToString(value);
				}
				return "";
			}
		}

		public override string Database
		{
			get
			{
				return DataSource;
			}
		}

		public override string ServerVersion
		{
			get
			{
				return "04.00.0000";
			}
		}

		public override ConnectionState State
		{
			get
			{
				return inner == null ? ConnectionState.Closed : inner.State;
			}
		}

		/// <summary>
		/// The SQLite connection the commands run on; null while closed.
		/// </summary>
		internal SqliteConnection Inner
		{
			get
			{
				return inner;
			}
		}
		#endregion

		#region Methods
		public override void Open()
		{
			if (State != ConnectionState.Closed)
			{
				throw new InvalidOperationException("The connection is already open.");
			}
			string file = DataSource;
			if (file.Length == 0)
			{
				throw new OleDbException("No data source was given in the connection string.", null);
			}
			if (!File.Exists(file))
			{
				throw new OleDbException(string.Format("Could not find file '{0}'.", file), null);
			}
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = file;
			SqliteConnection connection = new SqliteConnection(builder.ToString());
			try
			{
				connection.Open();
				using (SqliteCommand pragma = connection.CreateCommand())
				{
					pragma.CommandText = "PRAGMA foreign_keys = ON; PRAGMA busy_timeout = 10000;";
					pragma.ExecuteNonQuery();
				}
			}
			catch (SqliteException ex)
			{
				connection.Dispose();
				throw new OleDbException(ex.Message, ex);
			}
			inner = connection;
		}

		public override void Close()
		{
			if (inner != null)
			{
				inner.Dispose();
				inner = null;
			}
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("A Jet connection cannot change its database.");
		}

		public new OleDbCommand CreateCommand()
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = this;
			return command;
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (inner == null)
			{
				throw new InvalidOperationException("BeginTransaction requires an open connection.");
			}
			return new OleDbTransaction(this, inner.BeginTransaction(), isolationLevel);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
