/*
 * Builds a connection for a requested provider type: OleDb and JET both get the same OLE DB
 * connection class, and any other provider is rejected with an exception.
 */
namespace ZalmeLin.Framework.DB {
    using System;
    using System.Data.OleDb;

    public class ConnectionFactory {
        public IConnection CreateConnection(string connectionId, DataProviderTypes providerType, string connectionString) {
            IConnection conn = null;
            switch (providerType) {
                case DataProviderTypes.OleDb:
                case DataProviderTypes.JET:
                    conn = new OleDBConnection(connectionId, providerType, connectionString);
                    break;
                default:
                    // For a value that is not a defined enum member, GetName returns null, so the
                    // message ends right after the colon.
                    throw new ZalmeLin.Framework.DB.DbException("Unsupported provider connection type: " + System.Enum.GetName(providerType.GetType(), providerType), "");
            }
            return conn;
        }
    }
}
