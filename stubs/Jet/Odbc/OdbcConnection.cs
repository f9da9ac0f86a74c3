/*
 * Stand-in for an ODBC connection through the Microsoft Text Driver (System.Data.Odbc on
 * Windows), which Linux does not have. It holds the folder named by "Dbq=" in the connection
 * string; OdbcDataAdapter reads the text files of that folder as tables, the way the driver does,
 * following the folder's schema.ini.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Stub.Jet.Odbc
{
	public class OdbcConnection : IDisposable
	{
		private string connectionString;
		private ConnectionState state = ConnectionState.Closed;

		public OdbcConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
		}

		public ConnectionState State
		{
			get
			{
				return state;
			}
		}

		/// <summary>
		/// The folder whose text files are the tables ("Dbq=" in the connection string).
		/// </summary>
		public string Folder
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder(true);
				builder.ConnectionString = connectionString;
				object value;
				return builder.TryGetValue("Dbq", out value) ? Convert.ToString(value) : "";
			}
		}

		public void Open()
		{
			if (!Directory.Exists(Folder))
			{
				throw new DirectoryNotFoundException(string.Format("[Microsoft][ODBC Text Driver] '{0}' is not a valid path.", Folder));
			}
			state = ConnectionState.Open;
		}

		public void Close()
		{
			state = ConnectionState.Closed;
		}

		public void Dispose()
		{
			Close();
		}
	}
}
