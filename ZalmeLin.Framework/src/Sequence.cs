/*
 * Hands out next key values per table from a sequence table that holds one row per table name and
 * a counter. GetNextValue reads the row, and when it is missing creates it from the target table's
 * highest key plus one. It then always increments the counter and rereads it, so the value
 * returned is the counter after the increment. Table and column names are spliced into the SQL,
 * and the table name used as a row key is written as a quoted string literal.
 */
using System;
using System.Data;

namespace ZalmeLin.Framework
{
	public class Sequence
	{
		protected IConnection connection;
		protected string sequenceTableName;
		protected string sequenceFieldNameWithTable;
		protected string sequenceFieldNameWithValue;
	
		/// <summary>
		/// Default layout used by the one-argument constructor: a table named Sequence, keyed by
		/// TableName, with the counter in NextSequence.
		/// </summary>
		protected readonly string DEF_TABLE_NAME = "Sequence";
		protected readonly string DEF_FLD_TABLE_NAME = "TableName";
		protected readonly string DEF_FLD_VALUE_NAME = "NextSequence";

		public Sequence(IConnection connection)
		{
			this.connection = connection;
			sequenceTableName = DEF_TABLE_NAME;
			sequenceFieldNameWithTable = DEF_FLD_TABLE_NAME;
			sequenceFieldNameWithValue = DEF_FLD_VALUE_NAME;
		}
		public Sequence(IConnection connection, string sequenceTableName, string sequenceFieldNameWithTable, string sequenceFieldNameWithValue)
		{
			this.connection = connection;
			this.sequenceTableName = sequenceTableName;
			this.sequenceFieldNameWithTable = sequenceFieldNameWithTable;
			this.sequenceFieldNameWithValue = sequenceFieldNameWithValue;
		}

		public int GetNextValue(string tableName, string sequenceColumnName)
		{
			DataTable result = connection.GetQueryResult(ComposeSelect(tableName));
			if(result.Rows.Count == 0)
			{
				connection.ExecuteCommand(ComposeInsert(tableName, sequenceColumnName));
				result = connection.GetQueryResult(ComposeSelect(tableName));
				// A target table with no rows makes MAX(...) + 1 NULL, so the counter is set to 1
				// before the common increment.
				if(result.Rows[0][0] == DBNull.Value)
				{
					connection.ExecuteCommand(FixDbNullUpdate(tableName));
					result = connection.GetQueryResult(ComposeSelect(tableName));
				}
			}
			// Traced: a new row seeded from a maximum key of 41 stores 42, is raised to 43, and 43
			// is returned. An empty target table goes from NULL to 1 to 2. An existing counter of
			// 7 returns 8.
			connection.ExecuteCommand(ComposeUpdate(tableName));
			result = connection.GetQueryResult(ComposeSelect(tableName));
			if(result.Rows[0][0] == DBNull.Value)
			{
				return 0;
			}
			else
			{
				return (int) result.Rows[0][0];
			}
		}
		/// <summary>
		/// Doubles single quotes so that a'b becomes a''b and stays one SQL string literal. Null
		/// comes back unchanged.
		/// </summary>
		protected static string EscapeLiteral(string value)
		{
			return (value == null) ? value : value.Replace("'", "''");
		}
		protected string FixDbNullUpdate(string tableName)
		{
			System.Text.StringBuilder composer = new System.Text.StringBuilder();
			composer.Append("   UPDATE [" + sequenceTableName + "]\r\n");
			composer.Append("     SET " + sequenceFieldNameWithValue  + " = 1\r\n");
			composer.Append("    WHERE " + sequenceFieldNameWithTable  + " = '" + EscapeLiteral(tableName) + "'\r\n");
			return composer.ToString();
		}
		protected string ComposeSelect(string tableName)
		{
			System.Text.StringBuilder composer = new System.Text.StringBuilder();
			composer.Append("   SELECT " + sequenceFieldNameWithValue + "\r\n");
			composer.Append("     FROM [" + sequenceTableName + "]\r\n");
			composer.Append("    WHERE " + sequenceFieldNameWithTable + " = '" + EscapeLiteral(tableName) + "'\r\n");
			return composer.ToString();
		}

		protected string ComposeInsert(string tableName, string sequenceColumnName)
		{
			System.Text.StringBuilder composer = new System.Text.StringBuilder();
			composer.Append("INSERT INTO [" + sequenceTableName + "]\r\n");
			composer.Append("            (" + sequenceFieldNameWithValue + ", " + sequenceFieldNameWithTable + ")\r\n");
			composer.Append("     SELECT MAX(" + sequenceColumnName + ") + 1, '" + EscapeLiteral(tableName)  + "'\r\n");
			composer.Append("       FROM [" + tableName + "]\r\n");
			return composer.ToString();
		}
		protected string ComposeUpdate(string tableName)
		{
			System.Text.StringBuilder composer = new System.Text.StringBuilder();
			composer.Append("   UPDATE [" + sequenceTableName + "]\r\n");
			composer.Append("     SET " + sequenceFieldNameWithValue + " = " + sequenceFieldNameWithValue + " + 1 \r\n");
			composer.Append("    WHERE " + sequenceFieldNameWithTable + " = '" + EscapeLiteral(tableName) + "'\r\n");
			return composer.ToString();
		}
	}
}
