/*
 * Part of the stand-in for the Jet OLE DB provider: gives SQLite's constraint errors the English
 * texts Jet gives, since the program reads the table name out of Jet's relationship messages.
 * SQLite does not name the table of a broken relationship, so the statement is run once more with
 * the checks deferred inside a savepoint, SQLite's foreign_key_check names the tables, and the
 * savepoint is rolled back.
 */
using System;
using System.Collections;
using Mono.Data.Sqlite;

namespace Stub.Jet.OleDb
{
	public sealed class JetErrors
	{
		public const string RelatedRecordsExist = "The record cannot be deleted or changed because table '{0}' includes related records.";
		public const string RelatedRecordRequired = "You cannot add or change a record because a related record is required in table '{0}'.";
		public const string DuplicateValues = "The changes you requested to the table were not successful because they would create duplicate values in the index, primary key, or relationship. Change the data in the field or fields that contain duplicate data, remove the index, or redefine the index to permit duplicate entries and try again.";
		public const string NullValue = "The field '{0}' cannot contain a Null value because the Required property for this field is set to True. Enter a value in this field.";

		private JetErrors()
		{
		}

		/// <summary>
		/// The OleDbException for an error of the given command.
		/// </summary>
		public static OleDbException Translate(SqliteCommand command, SqliteException error)
		{
			string message = error.Message;
			if (message.IndexOf("FOREIGN KEY constraint failed") != -1)
			{
				string text = DescribeForeignKeyFailure(command);
				return new OleDbException(text == null ? message : text, error);
			}
			if (message.IndexOf("UNIQUE constraint failed") != -1 || message.IndexOf("PRIMARY KEY constraint failed") != -1)
			{
				return new OleDbException(DuplicateValues, error);
			}
			int notNull = message.IndexOf("NOT NULL constraint failed: ");
			if (notNull != -1)
			{
				string field = message.Substring(notNull + "NOT NULL constraint failed: ".Length).Trim();
				return new OleDbException(string.Format(NullValue, field), error);
			}
			return new OleDbException(message, error);
		}

		private static string DescribeForeignKeyFailure(SqliteCommand command)
		{
			string verb = FirstWord(command.CommandText, 0);
			string table = TargetTable(command.CommandText, verb);
			if (table == null)
			{
				return null;
			}
			ArrayList violations = new ArrayList();
			try
			{
				Execute(command, "SAVEPOINT jet_fk_check");
				try
				{
					Execute(command, "PRAGMA defer_foreign_keys = ON");
					command.ExecuteNonQuery();
					using (SqliteCommand check = NewCommand(command, "PRAGMA foreign_key_check"))
					{
						using (SqliteDataReader reader = check.ExecuteReader())
						{
							while (reader.Read())
							{
								violations.Add(new string[] { reader.GetString(0), reader.GetString(2) });
							}
						}
					}
				}
				finally
				{
					Execute(command, "ROLLBACK TO jet_fk_check");
					Execute(command, "RELEASE jet_fk_check");
					Execute(command, "PRAGMA defer_foreign_keys = OFF");
				}
			}
			catch (SqliteException)
			{
				return null;
			}
			// A row of another table that points at the changed table: its records are related.
			if (verb != "INSERT")
			{
				foreach (string[] violation in violations)
				{
					if (Same(violation[1], table) && (verb == "DELETE" || !Same(violation[0], table)))
					{
						return string.Format(RelatedRecordsExist, violation[0]);
					}
				}
			}
			// A row of the changed table that points at nothing: a related record is required.
			foreach (string[] violation in violations)
			{
				if (Same(violation[0], table))
				{
					return string.Format(RelatedRecordRequired, violation[1]);
				}
			}
			return null;
		}

		private static bool Same(string a, string b)
		{
			return string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private static void Execute(SqliteCommand command, string sql)
		{
			using (SqliteCommand other = NewCommand(command, sql))
			{
				other.ExecuteNonQuery();
			}
		}

		private static SqliteCommand NewCommand(SqliteCommand command, string sql)
		{
			SqliteCommand other = command.Connection.CreateCommand();
			other.Transaction = command.Transaction;
			other.CommandText = sql;
			return other;
		}

		/// <summary>
		/// The table an INSERT INTO, UPDATE or DELETE FROM statement changes.
		/// </summary>
		private static string TargetTable(string sql, string verb)
		{
			int i = SkipWord(sql, 0);
			if (verb == "INSERT" || verb == "DELETE")
			{
				if (verb == "INSERT" && FirstWord(sql, i) != "INTO")
				{
					return null;
				}
				if (verb == "DELETE" && FirstWord(sql, i) != "FROM")
				{
					return null;
				}
				i = SkipWord(sql, i);
			}
			else if (verb != "UPDATE")
			{
				return null;
			}
			while (i < sql.Length && Char.IsWhiteSpace(sql[i]))
			{
				i++;
			}
			if (i < sql.Length && sql[i] == '[')
			{
				int end = sql.IndexOf(']', i);
				return end == -1 ? null : sql.Substring(i + 1, end - i - 1);
			}
			int start = i;
			while (i < sql.Length && (Char.IsLetterOrDigit(sql[i]) || sql[i] == '_'))
			{
				i++;
			}
			return i > start ? sql.Substring(start, i - start) : null;
		}

		private static string FirstWord(string sql, int from)
		{
			int i = from;
			while (i < sql.Length && Char.IsWhiteSpace(sql[i]))
			{
				i++;
			}
			int start = i;
			while (i < sql.Length && Char.IsLetter(sql[i]))
			{
				i++;
			}
			return sql.Substring(start, i - start).ToUpperInvariant();
		}

		private static int SkipWord(string sql, int from)
		{
			int i = from;
			while (i < sql.Length && Char.IsWhiteSpace(sql[i]))
			{
				i++;
			}
			while (i < sql.Length && Char.IsLetter(sql[i]))
			{
				i++;
			}
			return i;
		}
	}
}
