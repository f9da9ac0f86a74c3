/*
 * Stand-in for the Jet OLE DB provider's command. The Jet SQL text is turned into SQLite's dialect
 * (JetSql) and run on the SQLite connection behind the OleDbConnection, with the parameters bound
 * in the order of the ? markers. SQLite's errors come back as OleDbException with Jet's texts
 * (JetErrors).
 */
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Stub.Jet.OleDb
{
	/// <summary>
	/// Every Execute call builds a new SqliteCommand from the current text, timeout, transaction
	/// and parameters; ExecuteNonQuery disposes it at once, while the reader path hands it to
	/// OleDbDataReader, which disposes it on Close.
	/// </summary>
	public class OleDbCommand : DbCommand
	{
		#region Fields
		private string commandText = "";
		private int commandTimeout = 30;
		private CommandType commandType = CommandType.Text;
		private OleDbConnection connection = null;
		private OleDbTransaction transaction = null;
		private OleDbParameterCollection parameters = new OleDbParameterCollection();
		private UpdateRowSource updatedRowSource = UpdateRowSource.Both;
		private bool designTimeVisible = true;
		#endregion

		#region Constructors
		public OleDbCommand()
		{
		}

		public OleDbCommand(string commandText) : this(commandText, null)
		{
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			this.connection = connection;
		}
		#endregion

		#region Properties
		public override string CommandText
		{
			get
			{
				return commandText;
			}
			set
			{
				commandText = value == null ? "" : value;
			}
		}

		public override int CommandTimeout
		{
			get
			{
				return commandTimeout;
			}
			set
			{
				// A negative timeout is stored here; the public OleDbCommand throws
				// ArgumentException for it.
				commandTimeout = value;
			}
		}

		public override CommandType CommandType
		{
			get
			{
				return commandType;
			}
			set
			{
				commandType = value;
			}
		}

		public new OleDbConnection Connection
		{
			get
			{
				return connection;
			}
			set
			{
				connection = value;
			}
		}

		protected override DbConnection DbConnection
		{
			get
			{
				return connection;
			}
			set
			{
				connection = (OleDbConnection) value;
			}
		}

		public new OleDbParameterCollection Parameters
		{
			get
			{
				return parameters;
			}
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get
			{
				return parameters;
			}
		}

		public new OleDbTransaction Transaction
		{
			get
			{
				return transaction;
			}
			set
			{
				transaction = value;
			}
		}

		protected override DbTransaction DbTransaction
		{
			get
			{
				return transaction;
			}
			set
			{
				transaction = (OleDbTransaction) value;
			}
		}

		public override bool DesignTimeVisible
		{
			get
			{
				return designTimeVisible;
			}
			set
			{
				designTimeVisible = value;
			}
		}

		public override UpdateRowSource UpdatedRowSource
		{
			get
			{
				return updatedRowSource;
			}
			set
			{
				updatedRowSource = value;
			}
		}
		#endregion

		#region Execution
		public override int ExecuteNonQuery()
		{
			using (SqliteCommand command = CreateSqliteCommand())
			{
				try
				{
					return command.ExecuteNonQuery();
				}
				catch (SqliteException ex)
				{
					throw JetErrors.Translate(command, ex);
				}
			}
		}

		public override object ExecuteScalar()
		{
			using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
			{
				return reader.Read() ? reader.GetValue(0) : null;
			}
		}

		public new OleDbDataReader ExecuteReader()
		{
			return (OleDbDataReader) ExecuteDbDataReader(CommandBehavior.Default);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand command = CreateSqliteCommand();
			try
			{
				return new OleDbDataReader(command, command.ExecuteReader(behavior));
			}
			catch (SqliteException ex)
			{
				Exception translated = JetErrors.Translate(command, ex);
				command.Dispose();
				throw translated;
			}
		}

		/// <summary>
		/// Does nothing in this stub, while the public OleDbCommand prepares the statement with the
		/// provider.
		/// </summary>
		public override void Prepare()
		{
		}

		public override void Cancel()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}

		/// <summary>
		/// Builds the SQLite command for this Jet command: dialect translated, same transaction,
		/// one positional parameter per OleDbParameter.
		/// </summary>
		private SqliteCommand CreateSqliteCommand()
		{
			if (connection == null)
			{
				throw new InvalidOperationException("The Connection property has not been initialized.");
			}
			if (connection.Inner == null)
			{
				throw new InvalidOperationException("The command requires an open and available Connection. The connection's current state is closed.");
			}
			// Only Text runs here; the public OleDbCommand also runs StoredProcedure and
			// TableDirect commands.
			if (commandType != CommandType.Text)
			{
				throw new NotSupportedException("Only text commands are supported by the catalogue file.");
			}
			SqliteCommand command = connection.Inner.CreateCommand();
			command.CommandText = JetSql.Translate(commandText);
			command.CommandTimeout = commandTimeout;
			if (transaction != null)
			{
				command.Transaction = transaction.Inner;
			}
			foreach (OleDbParameter parameter in parameters)
			{
				SqliteParameter sqliteParameter = new SqliteParameter();
				if (parameter.IsDbTypeSet)
				{
					sqliteParameter.DbType = parameter.DbType;
				}
				sqliteParameter.Direction = parameter.Direction;
				sqliteParameter.Value = parameter.Value == null ? DBNull.Value : parameter.Value;
				command.Parameters.Add(sqliteParameter);
			}
			return command;
		}
		#endregion
	}
}
