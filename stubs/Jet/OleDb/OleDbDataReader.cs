/*
 * Stand-in for the Jet OLE DB provider's data reader, over a SQLite reader. Jet has no 64-bit
 * integers: a Long, a Count(*) or a MAX(...) + 1 comes back as Int32, so SQLite's Int64 values and
 * field types are given as Int32 (the code casts them with (int)).
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Stub.Jet.OleDb
{
	/// <summary>
	/// Wraps the SQLite reader and its command from OleDbCommand, narrowing Int64 to Int32 in
	/// values, field types and a copied schema table; Close also disposes the command.
	/// </summary>
	public class OleDbDataReader : DbDataReader
	{
		private SqliteCommand command;
		private SqliteDataReader inner;

		internal OleDbDataReader(SqliteCommand command, SqliteDataReader inner)
		{
			this.command = command;
			this.inner = inner;
		}

		#region Jet types
		private static Type ToJetType(Type type)
		{
			return type == typeof(long) ? typeof(int) : type;
		}

		/// <summary>
		/// Convert.ToInt32 throws OverflowException for an Int64 outside the Int32 range.
		/// </summary>
		private static object ToJetValue(object value)
		{
			return value is long ? (object) Convert.ToInt32((long) value) : value;
		}
		#endregion

		#region Rows
		public override bool Read()
		{
			return inner.Read();
		}

		public override bool NextResult()
		{
			return inner.NextResult();
		}

		public override void Close()
		{
			inner.Close();
			command.Dispose();
		}

		public override DataTable GetSchemaTable()
		{
			DataTable schema = inner.GetSchemaTable();
			if (schema == null || !schema.Columns.Contains("DataType"))
			{
				return schema;
			}
			schema = schema.Copy();
			foreach (DataRow row in schema.Rows)
			{
				if (row["DataType"] is Type)
				{
					row["DataType"] = ToJetType((Type) row["DataType"]);
				}
			}
			return schema;
		}

		public override int Depth
		{
			get
			{
				return inner.Depth;
			}
		}

		public override int FieldCount
		{
			get
			{
				return inner.FieldCount;
			}
		}

		public override bool HasRows
		{
			get
			{
				return inner.HasRows;
			}
		}

		public override bool IsClosed
		{
			get
			{
				return inner.IsClosed;
			}
		}

		public override int RecordsAffected
		{
			get
			{
				return inner.RecordsAffected;
			}
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this);
		}
		#endregion

		#region Fields
		public override object this[int ordinal]
		{
			get
			{
				return GetValue(ordinal);
			}
		}

		public override object this[string name]
		{
			get
			{
				return GetValue(GetOrdinal(name));
			}
		}

		public override string GetName(int ordinal)
		{
			return inner.GetName(ordinal);
		}

		public override int GetOrdinal(string name)
		{
			return inner.GetOrdinal(name);
		}

		/// <summary>
		/// Gives the SQLite reader's type name, not narrowed; the public OleDbDataReader gives OLE
		/// DB names such as DBTYPE_I4.
		/// </summary>
		public override string GetDataTypeName(int ordinal)
		{
			return inner.GetDataTypeName(ordinal);
		}

		public override Type GetFieldType(int ordinal)
		{
			return ToJetType(inner.GetFieldType(ordinal));
		}

		public override object GetValue(int ordinal)
		{
			return ToJetValue(inner.GetValue(ordinal));
		}

		public override int GetValues(object[] values)
		{
			int count = inner.GetValues(values);
			for (int i = 0; i < count; i++)
			{
				values[i] = ToJetValue(values[i]);
			}
			return count;
		}

		public override bool IsDBNull(int ordinal)
		{
			return inner.IsDBNull(ordinal);
		}

		/// <summary>
		/// These typed getters go through Convert, so a field of another type is converted; the
		/// public reader throws InvalidCastException on a type mismatch.
		/// </summary>
		public override bool GetBoolean(int ordinal)
		{
			return Convert.ToBoolean(GetValue(ordinal));
		}

		public override byte GetByte(int ordinal)
		{
			return Convert.ToByte(GetValue(ordinal));
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		}

		public override char GetChar(int ordinal)
		{
			return Convert.ToChar(GetValue(ordinal));
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
		}

		public override DateTime GetDateTime(int ordinal)
		{
			return inner.GetDateTime(ordinal);
		}

		public override decimal GetDecimal(int ordinal)
		{
			return Convert.ToDecimal(GetValue(ordinal));
		}

		public override double GetDouble(int ordinal)
		{
			return Convert.ToDouble(GetValue(ordinal));
		}

		public override float GetFloat(int ordinal)
		{
			return Convert.ToSingle(GetValue(ordinal));
		}

		public override Guid GetGuid(int ordinal)
		{
			return inner.GetGuid(ordinal);
		}

		public override short GetInt16(int ordinal)
		{
			return Convert.ToInt16(GetValue(ordinal));
		}

		public override int GetInt32(int ordinal)
		{
			return Convert.ToInt32(GetValue(ordinal));
		}

		public override long GetInt64(int ordinal)
		{
			return Convert.ToInt64(GetValue(ordinal));
		}

		public override string GetString(int ordinal)
		{
			return Convert.ToString(GetValue(ordinal));
		}
		#endregion
	}
}
