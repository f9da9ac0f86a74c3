/*
 * Stand-in for the Jet OLE DB provider's data adapter: the framework's DbDataAdapter filling
 * tables (also paged, also schema only) from the stand-in's OleDbCommand.
 */
using System.Data.Common;

namespace Stub.Jet.OleDb
{
	public class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}
	}
}
