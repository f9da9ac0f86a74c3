/*
 * Stand-in for the Jet OLE DB provider's parameter. Jet binds parameters by position (each ?
 * marker takes the next one), so the name is kept only for the caller's sake.
 */
using System.Data;
using System.Data.Common;

namespace Stub.Jet.OleDb
{
	public class OleDbParameter : DbParameter
	{
		#region Fields
		private DbType dbType = DbType.Object;
		private bool dbTypeSet = false;
		private ParameterDirection direction = ParameterDirection.Input;
		private bool isNullable = true;
		private string parameterName = "";
		private int size = 0;
		private string sourceColumn = "";
		private bool sourceColumnNullMapping = false;
		private DataRowVersion sourceVersion = DataRowVersion.Current;
		private object value = null;
		#endregion

		public OleDbParameter()
		{
		}

		public OleDbParameter(string name, object value)
		{
			this.parameterName = name;
			this.value = value;
		}

		#region Properties
		public override DbType DbType
		{
			get
			{
				return dbType;
			}
			set
			{
				dbType = value;
				dbTypeSet = true;
			}
		}

		/// <summary>
		/// True once a type was given; otherwise the value's own type is bound.
		/// </summary>
		internal bool IsDbTypeSet
		{
			get
			{
				return dbTypeSet;
			}
		}

		public override ParameterDirection Direction
		{
			get
			{
				return direction;
			}
			set
			{
				direction = value;
			}
		}

		public override bool IsNullable
		{
			get
			{
				return isNullable;
			}
			set
			{
				isNullable = value;
			}
		}

		public override string ParameterName
		{
			get
			{
				return parameterName;
			}
			set
			{
				parameterName = value == null ? "" : value;
			}
		}

		public override int Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}

		public override string SourceColumn
		{
			get
			{
				return sourceColumn;
			}
			set
			{
				sourceColumn = value == null ? "" : value;
			}
		}

		public override bool SourceColumnNullMapping
		{
			get
			{
				return sourceColumnNullMapping;
			}
			set
			{
				sourceColumnNullMapping = value;
			}
		}

		public override DataRowVersion SourceVersion
		{
			get
			{
				return sourceVersion;
			}
			set
			{
				sourceVersion = value;
			}
		}

		public override object Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}
		#endregion

		public override void ResetDbType()
		{
			dbType = DbType.Object;
			dbTypeSet = false;
		}
	}
}
