/*
 * Reads and writes the provider parameter's name, value, direction and type straight through to
 * it, keeping no copy of its own.
 */
using System;
using System.Data;

namespace ZalmeLin.Framework.DB
{
	/// <summary>
	/// Wraps a provider parameter of a <see cref="DBCommand"/>.
	/// </summary>
	public class DBParameter
	{
		private IDataParameter parameter;

		public DBParameter(IDataParameter parameter)
		{
			this.parameter = parameter;
		}

		/// <summary>
		/// The provider's parameter.
		/// </summary>
		public IDataParameter Parameter
		{
			get { return parameter; }
		}

		public string Name
		{
			get { return parameter.ParameterName; }
			set { parameter.ParameterName = value; }
		}

		public object Value
		{
			get { return parameter.Value; }
			// Null is stored as DBNull.Value so that the parameter sends SQL NULL; reading it back
			// then gives DBNull.Value, not null.
			set { parameter.Value = (value == null) ? DBNull.Value : value; }
		}

		public ParameterDirection Direction
		{
			get { return parameter.Direction; }
			set { parameter.Direction = value; }
		}

		public DbType DataType
		{
			get { return parameter.DbType; }
			set { parameter.DbType = value; }
		}
	}
}
