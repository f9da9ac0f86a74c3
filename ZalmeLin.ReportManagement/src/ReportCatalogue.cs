/*
 * Provides report code with a process-wide active instance and the connection of a product
 * catalogue. It reads database entities through DBReader and caches report collections in a
 * hashtable keyed by HashedCollections. Each collection property therefore hits the database once,
 * until ResetHash removes its entry.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;
using NLog;

namespace ZalmeLin.ReportManagement
{
	/// <summary>
	/// Summary description for ReportCatalog.
	/// </summary>
	public class ReportCatalogue
	{
		private static readonly NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (ReportCatalogue));

		private static ReportCatalogue activeInstance = null;

		public static event EventHandler ActiveInstanceChanged;

		private ZalmeLin.ProductManagement.Catalogue catalogue;
		private IConnection connection = null;
		private Hashtable hashedValues = new Hashtable();

		public static ReportCatalogue ActiveInstance {
			get {
				return activeInstance;
			}
			// The event fires on every assignment, even when the same instance is set again, and
			// the sender is the ReportCatalogue type.
			set {
				activeInstance = value;
				if (ActiveInstanceChanged != null) {
					ActiveInstanceChanged(typeof(ReportCatalogue), EventArgs.Empty);
				}
			}
		}
		
		/// <summary>
		/// The connection is taken once here, so later reads use this reference rather than asking
		/// the catalogue again.
		/// </summary>
		public ReportCatalogue(ZalmeLin.ProductManagement.Catalogue catalogue) {
			this.catalogue = catalogue;
			connection = catalogue.Connection;
		}

		public ZalmeLin.ProductManagement.Catalogue Catalogue {
			get { return catalogue; }
		}

		public IConnection Connection {
			get { return connection; }
		}

		/// <summary>
		/// Creates the entity from its type, runs its DefaultSelectQuery with param, and reads the
		/// result into it. The reader is disposed before the entity is returned.
		/// </summary>
		protected AbstractDbEntity CreateAndReadDbObject(Type dbObjectType, params object[] param) {
			AbstractDbEntity dbObject = (AbstractDbEntity) ObjectUtils.CreateInstance(dbObjectType);
			using (DBReader reader = new DBReader(Connection, dbObject.DefaultSelectQuery, param)) {
				dbObject.Read(reader);
			}
			return dbObject;
		}

		/// <summary>
		/// This fills the given object in place and returns that same instance.
		/// </summary>
		public AbstractDbEntity ReadDbObject(AbstractDbEntity objectToRead) {
			using (DBReader reader = new DBReader(Connection, objectToRead.DefaultSelectQuery)) {
				objectToRead.Read(reader);
			}
			return objectToRead;
		}

		/// <summary>
		/// On a cache miss, the collection is read and stored. The type check is exact, so an
		/// instance of a subclass stored under the key causes an ArgumentException.
		/// </summary>
		private AbstractDbObjectEntity GetCollection(HashedCollections collectionName, Type collectionType) {
			AbstractDbObjectEntity col = (AbstractDbObjectEntity) GetHashedValue(collectionName);
			if (col == null) {
				col = (AbstractDbObjectEntity) CreateAndReadDbObject(collectionType);
				PutValueToHash(collectionName, col);
			}

			if (col.GetType() != collectionType) {
				throw new ArgumentException("Invalid " + collectionName + " for " + collectionType);
			}
			return col;
		}

		#region Hashed collections
		/// <summary>
		/// After removal, the next access to that collection reads it from the database again.
		/// </summary>
		public void ResetHash(HashedCollections collectionName) {
			hashedValues.Remove(collectionName);
		}

		public void ResetHash() {
			hashedValues.Clear();
		}

		protected object GetHashedValue(HashedCollections collectionName) {
			return hashedValues[collectionName];
		}

		/// <summary>
		/// An existing entry under the same key is overwritten.
		/// </summary>
		protected void PutValueToHash(HashedCollections collectionName, object value) {
			hashedValues[collectionName] = value;
		}
		#endregion

		#region Get methods
		/// <summary>
		/// Settings is read with parameter 1 and is not cached, so each call queries the database.
		/// </summary>
		public Settings GetSettings() {
			return (Settings) CreateAndReadDbObject(typeof (Settings), 1);
		}
		#endregion

		// Class properties

		public LslProductReportCollection LslLevelProducts {
			// This is cached under the LowLevelProducts key.
			get { return (LslProductReportCollection)GetCollection(HashedCollections.LowLevelProducts, typeof(LslProductReportCollection));
			}
		}

		public ProductReportCollection ProductReports {
			get {
				return (ProductReportCollection)GetCollection(HashedCollections.ProductReports, typeof(ProductReportCollection));
			}
		}

		public OrderReportCollection OrderReports {
			get {
				return (OrderReportCollection)GetCollection(HashedCollections.OrderReports, typeof(OrderReportCollection));
			}
		}
	}
}
