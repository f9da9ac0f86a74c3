/*
 * Stand-in for an ODBC data adapter over the Microsoft Text Driver. It answers "SELECT * FROM
 * [file]" by reading that delimited text file of the connection's folder as the driver does,
 * following the file's section in schema.ini: names from the header row (or F1, F2, ...) unless
 * ColN entries name the columns, types from ColN entries or else guessed from the first
 * MaxScanRows rows, quoted fields with "" for a quote, empty fields as nulls.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Stub.Jet.Odbc
{
	public class OdbcDataAdapter : IDisposable
	{
		private string selectCommandText;
		private OdbcConnection connection;

		public OdbcDataAdapter(string selectCommandText, OdbcConnection connection)
		{
			this.selectCommandText = selectCommandText;
			this.connection = connection;
		}

		/// <summary>
		/// Gives table the file's columns, with no rows.
		/// </summary>
		public DataColumn[] FillSchema(DataTable dataTable, SchemaType schemaType)
		{
			ArrayList records;
			TextFileSchema schema;
			// The schemaType argument is ignored here, so table mappings are never applied,
			// whereas the public adapter applies them for SchemaType.Mapped.
			DataColumn[] columns = ReadColumns(out records, out schema);
			foreach (DataColumn column in columns)
			{
				if (!dataTable.Columns.Contains(column.ColumnName))
				{
					dataTable.Columns.Add(column);
				}
			}
			return columns;
		}

		/// <summary>
		/// Adds the file's rows to table (and its columns, where table lacks them).
		/// </summary>
		public int Fill(DataTable dataTable)
		{
			ArrayList records;
			TextFileSchema schema;
			DataColumn[] columns = ReadColumns(out records, out schema);
			foreach (DataColumn column in columns)
			{
				if (!dataTable.Columns.Contains(column.ColumnName))
				{
					dataTable.Columns.Add(new DataColumn(column.ColumnName, column.DataType));
				}
			}
			int first = schema.ColumnNameHeader ? 1 : 0;
			dataTable.BeginLoadData();
			for (int r = first; r < records.Count; r++)
			{
				string[] fields = (string[]) records[r];
				DataRow row = dataTable.NewRow();
				for (int i = 0; i < columns.Length && i < fields.Length; i++)
				{
					DataColumn column = dataTable.Columns[columns[i].ColumnName];
					row[column] = ToValue(fields[i], column.DataType);
				}
				// Rows.Add leaves each row in the Added state, whereas the public adapter, with
				// AcceptChangesDuringFill true by default, leaves filled rows Unchanged.
				dataTable.Rows.Add(row);
			}
			dataTable.EndLoadData();
			return records.Count - first;
		}

		public void Dispose()
		{
		}

		#region Reading
		private DataColumn[] ReadColumns(out ArrayList records, out TextFileSchema schema)
		{
			// Unlike DbDataAdapter.Fill and FillSchema, which open a closed connection themselves
			// and close it again afterwards, this stub throws when the connection is not already
			// open.
			if (connection.State != ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection is not open.");
			}
			string fileName = TableName();
			string path = Path.Combine(connection.Folder, fileName);
			if (!File.Exists(path))
			{
				throw new FileNotFoundException(string.Format("[Microsoft][ODBC Text Driver] The Microsoft Jet database engine could not find the object '{0}'.", fileName), path);
			}
			schema = new TextFileSchema(connection.Folder, fileName);
			records = ReadRecords(path, schema);

			int count = schema.ColumnNames.Count;
			foreach (string[] fields in records)
			{
				count = Math.Max(count, fields.Length);
			}
			string[] header = schema.ColumnNameHeader && records.Count > 0 ? (string[]) records[0] : new string[0];
			DataColumn[] columns = new DataColumn[count];
			for (int i = 0; i < count; i++)
			{
				string name = i < schema.ColumnNames.Count ? (string) schema.ColumnNames[i] : null;
				if (name == null && i < header.Length && header[i] != null && header[i].Length > 0)
				{
					name = header[i];
				}
				if (name == null)
				{
					name = "F" + (i + 1);
				}
				Type type = i < schema.ColumnTypes.Count ? (Type) schema.ColumnTypes[i] : null;
				if (type == null)
				{
					type = GuessType(records, schema.ColumnNameHeader ? 1 : 0, schema.MaxScanRows, i);
				}
				columns[i] = new DataColumn(name, type);
			}
			return columns;
		}

		/// <summary>
		/// The file named in "SELECT * FROM [file]".
		/// </summary>
		private string TableName()
		{
			// All text after the first " FROM " is taken as the file name, so a WHERE or ORDER BY
			// clause, which the public adapter would pass on to the driver, becomes part of the
			// name here.
			int from = selectCommandText.ToUpperInvariant().IndexOf(" FROM ");
			if (from == -1)
			{
				throw new NotSupportedException("Only SELECT * FROM [file] is supported by the text driver: " + selectCommandText);
			}
			return selectCommandText.Substring(from + " FROM ".Length).Trim().Trim('[', ']', '`');
		}

		private static ArrayList ReadRecords(string path, TextFileSchema schema)
		{
			ArrayList records = new ArrayList();
			string text;
			using (StreamReader reader = new StreamReader(path, schema.Encoding, true))
			{
				text = reader.ReadToEnd();
			}
			ArrayList fields = new ArrayList();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			bool wasQuoted = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (quoted)
				{
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						i++;
					}
					else if (c == '"')
					{
						quoted = false;
					}
					else
					{
						field.Append(c);
					}
				}
				else if (c == '"' && field.ToString().Trim().Length == 0)
				{
					field.Length = 0;
					quoted = true;
					wasQuoted = true;
				}
				else if (c == schema.Delimiter)
				{
					fields.Add(FieldText(field, wasQuoted));
					field.Length = 0;
					wasQuoted = false;
				}
				else if (c == '\n' || c == '\r')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					{
						i++;
					}
					fields.Add(FieldText(field, wasQuoted));
					field.Length = 0;
					wasQuoted = false;
					if (fields.Count > 1 || ((string) fields[0]) != null)
					{
						records.Add((string[]) fields.ToArray(typeof(string)));
					}
					fields.Clear();
				}
				else if (!wasQuoted)
				{
					field.Append(c);
				}
			}
			return records;
		}

		/// <summary>
		/// The text of a field: quoted text as it stands, other text trimmed; null when empty.
		/// </summary>
		private static string FieldText(StringBuilder field, bool wasQuoted)
		{
			string text = wasQuoted ? field.ToString() : field.ToString().Trim();
			return text.Length == 0 ? null : text;
		}

		private static Type GuessType(ArrayList records, int first, int maxScanRows, int index)
		{
			bool seen = false;
			bool integers = true;
			bool numbers = true;
			int last = maxScanRows > 0 ? Math.Min(records.Count, first + maxScanRows) : records.Count;
			for (int r = first; r < last; r++)
			{
				string[] fields = (string[]) records[r];
				if (index >= fields.Length || fields[index] == null)
				{
					continue;
				}
				seen = true;
				int integer;
				double number;
				integers = integers && Int32.TryParse(fields[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out integer);
				numbers = numbers && Double.TryParse(fields[index], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
			}
			if (seen && integers)
			{
				return typeof(int);
			}
			if (seen && numbers)
			{
				return typeof(double);
			}
			return typeof(string);
		}

		private static object ToValue(string text, Type type)
		{
			if (text == null)
			{
				return DBNull.Value;
			}
			if (type == typeof(string))
			{
				return text;
			}
			try
			{
				if (type == typeof(bool))
				{
					return text == "1" || string.Compare(text, "true", StringComparison.OrdinalIgnoreCase) == 0
						|| string.Compare(text, "yes", StringComparison.OrdinalIgnoreCase) == 0;
				}
				if (type == typeof(DateTime))
				{
					return DateTime.Parse(text, CultureInfo.InvariantCulture);
				}
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				// The driver leaves a value it cannot read as the column's type empty.
				return DBNull.Value;
			}
			catch (OverflowException)
			{
				return DBNull.Value;
			}
		}
		#endregion
	}
}
