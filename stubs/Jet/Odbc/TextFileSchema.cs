/*
 * Part of the stand-in for the Microsoft Text Driver: the section of a folder's schema.ini that
 * describes one text file (ColNameHeader, Format, CharacterSet, MaxScanRows and the ColN="name"
 * Type entries), with the driver's defaults where an entry is missing.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace Stub.Jet.Odbc
{
	public class TextFileSchema
	{
		#region Fields
		private bool columnNameHeader = true;
		private char delimiter = ',';
		private Encoding encoding = Encoding.Default;
		private int maxScanRows = 25;
		private ArrayList columnNames = new ArrayList();
		private ArrayList columnTypes = new ArrayList();
		#endregion

		/// <summary>
		/// Reads the section [fileName] of the schema.ini in folder; the defaults stand where
		/// there is no such file or section.
		/// </summary>
		public TextFileSchema(string folder, string fileName)
		{
			string iniFile = Path.Combine(folder, "schema.ini");
			if (!File.Exists(iniFile))
			{
				return;
			}
			bool inSection = false;
			foreach (string rawLine in File.ReadAllLines(iniFile, Encoding.Default))
			{
				string line = rawLine.Trim();
				if (line.StartsWith("["))
				{
					inSection = string.Compare(line.Trim('[', ']'), fileName, StringComparison.OrdinalIgnoreCase) == 0;
					continue;
				}
				int equals = line.IndexOf('=');
				if (!inSection || equals == -1)
				{
					continue;
				}
				Set(line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
			}
		}

		private void Set(string key, string value)
		{
			string name = key.ToLowerInvariant();
			if (name == "colnameheader")
			{
				columnNameHeader = string.Compare(value, "True", StringComparison.OrdinalIgnoreCase) == 0;
			}
			else if (name == "format")
			{
				string format = value.ToLowerInvariant();
				if (format == "tabdelimited")
				{
					delimiter = '\t';
				}
				else if (format.StartsWith("delimited(") && format.EndsWith(")") && value.Length > "Delimited()".Length)
				{
					delimiter = value["Delimited(".Length];
				}
				else if (format == "csvdelimited")
				{
					delimiter = ',';
				}
				else
				{
					throw new NotSupportedException(string.Format("The text file format '{0}' is not supported.", value));
				}
			}
			else if (name == "characterset")
			{
				encoding = GetEncoding(value);
			}
			else if (name == "maxscanrows")
			{
				maxScanRows = Int32.Parse(value, CultureInfo.InvariantCulture);
			}
			else if (name.StartsWith("col"))
			{
				int index;
				if (!Int32.TryParse(name.Substring(3), out index) || index < 1)
				{
					return;
				}
				string columnName = value;
				string typeName = "Text";
				if (value.StartsWith("\""))
				{
					int end = value.IndexOf('"', 1);
					columnName = value.Substring(1, end - 1);
					typeName = value.Substring(end + 1).Trim();
				}
				else if (value.IndexOf(' ') != -1)
				{
					columnName = value.Substring(0, value.IndexOf(' '));
					typeName = value.Substring(value.IndexOf(' ') + 1).Trim();
				}
				while (columnNames.Count < index)
				{
					columnNames.Add(null);
					columnTypes.Add(null);
				}
				columnNames[index - 1] = columnName;
				columnTypes[index - 1] = GetColumnType(typeName);
			}
		}

		private static Encoding GetEncoding(string characterSet)
		{
			string name = characterSet.ToUpperInvariant();
			try
			{
				if (name == "OEM")
				{
					return Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
				}
				if (name == "ANSI")
				{
					return Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
				}
				if (name == "UNICODE")
				{
					return Encoding.Unicode;
				}
				if (name == "UTF8" || name == "65001")
				{
					return Encoding.UTF8;
				}
				int codePage;
				if (Int32.TryParse(name, out codePage))
				{
					return Encoding.GetEncoding(codePage);
				}
			}
			catch (NotSupportedException)
			{
			}
			catch (ArgumentException)
			{
			}
			return Encoding.Default;
		}

		/// <summary>
		/// The CLR type of a schema.ini column type (Text, Memo, Integer, Long, ...).
		/// </summary>
		private static Type GetColumnType(string typeName)
		{
			string name = typeName.Split(' ')[0].ToLowerInvariant();
			switch (name)
			{
				case "bit":
					return typeof(bool);
				case "byte":
					return typeof(byte);
				case "short":
				case "integer":
					return typeof(short);
				case "long":
					return typeof(int);
				case "currency":
					return typeof(decimal);
				case "single":
					return typeof(float);
				case "double":
				case "float":
					return typeof(double);
				case "date":
				case "datetime":
					return typeof(DateTime);
				default:
					return typeof(string);
			}
		}

		#region Properties
		public bool ColumnNameHeader
		{
			get
			{
				return columnNameHeader;
			}
		}

		public char Delimiter
		{
			get
			{
				return delimiter;
			}
		}

		public Encoding Encoding
		{
			get
			{
				return encoding;
			}
		}

		public int MaxScanRows
		{
			get
			{
				return maxScanRows;
			}
		}

		/// <summary>
		/// Column names given by ColN entries, by position; null where none was given.
		/// </summary>
		public IList ColumnNames
		{
			get
			{
				return columnNames;
			}
		}

		/// <summary>
		/// Column types given by ColN entries, by position; null where none was given.
		/// </summary>
		public IList ColumnTypes
		{
			get
			{
				return columnTypes;
			}
		}
		#endregion
	}
}
