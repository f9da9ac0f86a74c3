/*
 * Opens connections to a catalogue database file. It fills a connection string template with the
 * file path and creates a Jet connection under ConnectionId. The constructor passes the object to
 * EntityUtils.RestoreBuiltInEntity, and nothing else in this class assigns the template or the id
 * except their setters.
 */
using System;
using System.Data.OleDb;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.DB;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class ProductCatalogueConnectionFactory : EntityObject {
        public ProductCatalogueConnectionFactory() {
            EntityUtils.RestoreBuiltInEntity(this);
        }

        private string connectionTemplate;
        private string connectionId;
        public string ConnectionId {
            get {
                return connectionId;
            }
            set {
                connectionId = value;
            }
        }

        public string ConnectionTemplate {
            get {
                return connectionTemplate;
            }
            set {
                connectionTemplate = value;
            }
        }

        private ConnectionFactory factory = new ConnectionFactory();
        /// <summary>
        /// The template's {0} placeholder receives the path: "Data Source={0}" with "c:\cat.mdb"
        /// gives "Data Source=c:\cat.mdb". Because String.Format is used, any literal braces in the
        /// template must be doubled.
        /// </summary>
        public IConnection Create(string productCatalogueFile) {
            string connStr = String.Format(ConnectionTemplate, productCatalogueFile);
            return factory.CreateConnection(ConnectionId, DataProviderTypes.JET, connStr);
        }
    }
}
