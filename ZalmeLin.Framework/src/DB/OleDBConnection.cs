/*
 * Adapts the shared connection base to OLE DB by creating the OLE DB connection, command, adapter
 * and parameter objects that the base class works with. It maps named parameters to the positional
 * question-mark markers OLE DB expects.
 */
using System.Data;
using Stub.Jet.OleDb;

namespace ZalmeLin.Framework.DB
{
	public class OleDBConnection : AbstractDBConnection
	{
		public OleDBConnection() : this("", DataProviderTypes.Unknown, "")
		{
		}
		protected internal OleDBConnection(string id, DataProviderTypes providerType, string connectionString) : base(id, providerType, connectionString)
		{
			connection = new OleDbConnection();
			connection.ConnectionString = connectionString;
		}

		public override IDbCommand CreateCommand() 
		{
			return new OleDbCommand();
		}

		override protected System.Data.Common.DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			return new OleDbDataAdapter((OleDbCommand) command);
		}

		override protected IDataParameter CreateParameter()
		{
			return new OleDbParameter();
		}

		#region "IDbAdapter Members"
		public override string PrepareParameterName(string name, int index)
		{
			return name;
		}
		/// <summary>
		/// Every parameter becomes a bare ? whatever its name, so values must be supplied in the
		/// order their markers appear in the SQL.
		/// </summary>
		public override string PrepareParameterSubstitute(string name, int index)
		{
			return "?";
		}
		#endregion
	}
}
