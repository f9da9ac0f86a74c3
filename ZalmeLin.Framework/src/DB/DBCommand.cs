using System;
using System.Collections;
using System.Data;
using System.Text;

namespace ZalmeLin.Framework.DB
{
	/// <summary>
	/// A provider command bound to a connection and its open transaction. The :name
	/// parameters of the SQL are written in the provider's form, one provider parameter for each
	/// occurrence, in the order they appear; values are given per name, in the order the names
	/// first appear.
	/// </summary>
	public class DBCommand : IDisposable
	{
		private IConnection connection;
		private IDbCommand command;
		/// <summary>
		/// Parameter name of each occurrence, in order.
		/// </summary>
		private IList occurrenceNames;
		/// <summary>
		/// Each name once, in the order of its first occurrence.
		/// </summary>
		private IList names = new ArrayList();

		public DBCommand(IConnection connection, IDbCommand command, string sql, object[] paramValues)
		{
			Initialize(connection, command, sql);
			foreach (string name in occurrenceNames)
			{
				command.Parameters.Add(connection.CreateParameter(name, null).Parameter);
			}
			SetParamValues(paramValues);
		}

		public DBCommand(IConnection connection, IDbCommand command, string sql, DBParameter[] parameters)
		{
			Initialize(connection, command, sql);
			foreach (DBParameter parameter in parameters)
			{
				command.Parameters.Add(parameter.Parameter);
			}
		}

		private void Initialize(IConnection connection, IDbCommand command, string sql)
		{
			this.connection = connection;
			this.command = command;
			string preparedSql;
			Utils.NormalizeParams(sql, out preparedSql, out occurrenceNames);
			foreach (string name in occurrenceNames)
			{
				if (!names.Contains(name))
				{
					names.Add(name);
				}
			}
			command.CommandText = SubstituteMarkers(preparedSql);
			command.Connection = connection.Connection;
			command.Transaction = connection.Transaction;
			if (connection.DefaultCommandTimeout > 0)
			{
				command.CommandTimeout = connection.DefaultCommandTimeout;
			}
		}

		/// <summary>
		/// Replaces the ? markers NormalizeParams wrote with the provider's substitute.
		/// </summary>
		private string SubstituteMarkers(string preparedSql)
		{
			StringBuilder result = new StringBuilder(preparedSql.Length);
			bool insideString = false;
			int index = 0;
			foreach (char c in preparedSql)
			{
				if (c == '\'')
				{
					insideString = !insideString;
				}
				if (c == '?' && !insideString && index < occurrenceNames.Count)
				{
					result.Append(connection.PrepareParameterSubstitute((string)occurrenceNames[index], index));
					index++;
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}

		public IDbCommand Command
		{
			get { return command; }
		}

		public string CommandText
		{
			get { return command.CommandText; }
		}

		/// <summary>
		/// Sets the values of the parameters: one value per parameter name, in the order the names
		/// first appear, or one value per occurrence. No values leave the parameters as they are;
		/// a query without names gets one positional parameter per value.
		/// </summary>
		public void SetParamValues(object[] paramValues)
		{
			if (paramValues == null || paramValues.Length == 0)
			{
				return;
			}
			if (occurrenceNames.Count == 0)
			{
				command.Parameters.Clear();
				for (int i = 0; i < paramValues.Length; i++)
				{
					command.Parameters.Add(connection.CreateParameter("p" + i, ToDbValue(paramValues[i])).Parameter);
				}
				return;
			}
			bool perOccurrence = paramValues.Length == occurrenceNames.Count && paramValues.Length != names.Count;
			for (int i = 0; i < occurrenceNames.Count && i < command.Parameters.Count; i++)
			{
				int valueIndex = perOccurrence ? i : names.IndexOf(occurrenceNames[i]);
				if (valueIndex < paramValues.Length)
				{
					((IDataParameter)command.Parameters[i]).Value = ToDbValue(paramValues[valueIndex]);
				}
			}
		}

		private static object ToDbValue(object value)
		{
			return value == null ? DBNull.Value : value;
		}

		public void Dispose()
		{
			command.Dispose();
		}
	}
}
