/*
 * Supplies the order screens with their data. Each lookup builds an entity or collection, runs its
 * query through a DBReader over the connection taken from the Catalogue passed to the constructor,
 * and returns what was read. Orders, payment methods, order products and order total types are
 * read once and then kept in a Hashtable keyed by HashedCollections until ResetHash or
 * ForseCatalogueChanged clears it; every other lookup queries again on each call. A static
 * ActiveInstance and static events let screens follow the current catalogue, the last download
 * date and the new order count, and static helpers format and parse dates.
 */
using System.Runtime.CompilerServices;

namespace ZalmeLin.OrderManagement
{
	using System;
	using System.Collections;
	using NLog;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.ProductManagement;

	public class OrderCatalogue
	{
		#region Event Handlers

		public static event System.EventHandler ActiveInstanceChanged;

		public event System.EventHandler CatalogueChanged;

		public static event System.EventHandler LastDownloadChanged;

		public static event System.EventHandler NewOrderCountChanged;
		#endregion

		#region Static methods and fields
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(OrderCatalogue));
		public static readonly int PayByCreditCardOnlineId = 0;
		public static readonly int SpecialOffersProductsListId = 2;
		public static readonly int OrderShippingTotalId = 2;
		public static readonly int GrandTotalId = 3;
		public static readonly int OrderTaxTotalId = 4;
		public static readonly int OrderSubTotalId = 5;
		private static readonly string DEFAULT_CONNECTION_ID = "ProductCatalogue";
		private static OrderCatalogue activeInstance = null;

		public static int CurrentOrderId;

		/// <summary>ActiveInstance of the Catalogue</summary>
		public static OrderCatalogue ActiveInstance
		{
			get
			{
				return activeInstance;
			}
			// The event fires on every set, even when the same instance is assigned again; the
			// sender is the type because the property is static.
			set
			{
				activeInstance = value;
				if (ActiveInstanceChanged != null)
				{
					ActiveInstanceChanged(typeof(OrderCatalogue), System.EventArgs.Empty);
				} // if
			}
		}
		#endregion

		#region Fields

		private IConnection connection = null;
		/// <summary>
		/// Cache for the collection properties, keyed by HashedCollections; a missing key means the
		/// collection has not been read yet.
		/// </summary>
		private Hashtable hashedValues = new Hashtable();
		private Catalogue catalogue = null;
		private string connectionId;

		#endregion

		#region Constructors

		/// <summary>
		/// The connection is copied once here, so a null catalogue throws NullReferenceException at
		/// construction.
		/// </summary>
		public OrderCatalogue(Catalogue catalogue)
		{
			this.connection = catalogue.Connection;
			this.catalogue = catalogue;
		}
		#endregion

		#region Properties

		public Catalogue Catalogue
		{
			get { return catalogue; }
		}

		public string ConnectionId
		{
			get
			{
				// An unset or empty id falls back to DEFAULT_CONNECTION_ID whenever
				// ObjectUtils.NotEmpty rejects the stored value.
				if (!ObjectUtils.NotEmpty(connectionId))
				{
					return DEFAULT_CONNECTION_ID;
				}
				return connectionId;
			}
			set
			{
				connectionId = value;
			}
		}

		public IConnection Connection
		{
			get { return connection; }
		}
		#endregion

		/// <summary>
		/// Creates the entity through its parameterless construction, runs its DefaultSelectQuery
		/// with the given parameters, and fills it from the reader, which is disposed before the
		/// entity is returned.
		/// </summary>
		protected AbstractDbEntity CreateAndReadDbObject(Type dbObjectType, params object[] param)
		{
			AbstractDbEntity result = (AbstractDbEntity)ObjectUtils.CreateInstance(dbObjectType);
			using (IReader reader = new DBReader(Connection, result.DefaultSelectQuery, param))
			{
				result.Read(reader);
			}
			return result;
		}

		public AbstractDbEntity ReadDbObject(AbstractDbEntity objectToRead)
		{
			using (IReader reader = new DBReader(Connection, objectToRead.DefaultSelectQuery))
			{
				objectToRead.Read(reader);
			}
			return objectToRead;
		}

		/// <summary>
		/// On a cache miss the collection is read and stored. The exact-type check throws if a key
		/// holds an object of another type, and a subclass of collectionType is rejected too.
		/// </summary>
		private AbstractDbObjectEntity GetCollection(HashedCollections collectionName, Type collectionType)
		{
			AbstractDbObjectEntity result = (AbstractDbObjectEntity)GetHashedValue(collectionName);
			if (result == null)
			{
				result = (AbstractDbObjectEntity)CreateAndReadDbObject(collectionType);
				PutValueToHash(collectionName, result);
			}
			if (result.GetType() != collectionType)
			{
				throw new System.ArgumentException("Invalid " + collectionName + " for " + collectionType);
			}
			return result;
		}

		/// <summary>
		/// Drops one cached collection, so its property reads it from the database again on next
		/// access.
		/// </summary>
		public void ResetHash(HashedCollections collectionName)
		{
			this.hashedValues.Remove(collectionName);
		}

		public void ResetHash()
		{
			this.hashedValues.Clear();
		}
		protected object GetHashedValue(HashedCollections collectionName)
		{
			return this.hashedValues[collectionName];
		}

		protected void PutValueToHash(HashedCollections collectionName, object value)
		{
			this.hashedValues[collectionName] = value;
		}

		/// <summary>
		/// Writes to the settings of Catalogue.ActiveInstance rather than to this instance's
		/// catalogue, then raises the static LastDownloadChanged event with this instance as
		/// sender.
		/// </summary>
		public void SetLastDownloadDate(string date)
		{
			Settings settings = Catalogue.ActiveInstance.GetSettings();
			settings.LastOrderDownloadDate = date;

			//notify
			if (LastDownloadChanged != null)
			{
				LastDownloadChanged(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Kept in memory only and not linked to the LastOrderDownloadDate setting.
		/// </summary>
		public string LastDownload
		{
			get
			{
				return lastDownload;
			}
			set
			{
				lastDownload = value;
			}
		}
		private string lastDownload = string.Empty;



		/// <summary>
		/// Any year before 2005, such as DateTime.MinValue, is shown as the localized
		/// never_download text. Otherwise 5 March 2006 at 14:07 becomes 05-Mar-2006, 14:07, with
		/// the month name taken from the current culture.
		/// </summary>
		public static string DateTimeToString(DateTime date)
		{
			if (date.Year < 2005)
			{
				return ResourceMgr.GetRS(typeof(OrderCatalogue), "never_download");
			}

			return date.ToString("dd-MMM-yyyy, HH:mm");
		}

		/// <summary>
		/// Expects text such as 2006-03-05 14:07:09. Null or malformed input is logged and yields
		/// DateTime.Now, so a caller cannot tell a failed parse from the current time.
		/// </summary>
		public static DateTime ServerStringToDateTime(string date)
		{
			try
			{
				IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);
				return DateTime.ParseExact(date, "yyyy-MM-dd HH:mm:ss", culture);
			}
			catch (Exception e)
			{
				Logger.WarnException("ServerStringToDateTime Failed", e);
				return DateTime.Now;
			}

		}

		/// <summary>
		/// Not cached: each call runs the order's select query again.
		/// </summary>
		public Order GetOrderById(int id)
		{
			return (Order)CreateAndReadDbObject(typeof(Order), id);
		}

		public OrderCollection Orders
		{
			get
			{
				return (OrderCollection)GetCollection(HashedCollections.Orders, typeof(OrderCollection));
			}
		}

		public ZalmeLin.ProductManagement.PaymentMethod GetPaymentMethodById(int id)
		{
			return (ZalmeLin.ProductManagement.PaymentMethod)CreateAndReadDbObject(typeof(ZalmeLin.ProductManagement.PaymentMethod), id);
		}

		public ZalmeLin.ProductManagement.PaymentMethod[] AllPaymentMethods
		{
			get
			{
				// Goes through the cached PaymentMethods collection, so no query runs once that
				// collection has been read.
				return (ZalmeLin.ProductManagement.PaymentMethod[])PaymentMethods.GetItemsAsArray(typeof(ZalmeLin.ProductManagement.PaymentMethod));
			}
		}

		public PaymentMethodCollection PaymentMethods
		{
			get
			{
				return (PaymentMethodCollection)GetCollection(HashedCollections.PaymentMethods, typeof(PaymentMethodCollection));
			}
		}


		public Shipping GetShippingMethodById(int id)
		{
			return (Shipping)CreateAndReadDbObject(typeof(Shipping), id);
		}


		public Customer GetCustomerById(int id)
		{
			return (Customer)CreateAndReadDbObject(typeof(Customer), id);
		}


		public LiteProduct GetLiteProductById(int id)
		{
			return (LiteProduct)CreateAndReadDbObject(typeof(LiteProduct), id);
		}

		public OrderProductCollection OrderProducts
		{
			get
			{
				return (OrderProductCollection)GetCollection(HashedCollections.OrderProductCollection, typeof(OrderProductCollection));
			}
		}

		public OrderTotalTypeCollection OrderTotalTypes
		{
			get
			{
				return (OrderTotalTypeCollection)GetCollection(HashedCollections.OrderTotalTypes, typeof(OrderTotalTypeCollection));
			}
		}

		/// <summary>
		/// Scans the cached OrderTotalTypes rows in order and returns the first row with a matching
		/// Id, or null when none matches.
		/// </summary>
		public OrderTotalType GetOrderTotalTypeById(int id)
		{
			for (int i = 0; i < OrderTotalTypes.Rows.Count; ++i)
			{
				OrderTotalType ord = (OrderTotalType)OrderTotalTypes.Rows[i];
				if (ord.Id == id)
				{
					return ord;
				}
			}
			return null;
		}


		/// <summary>
		/// Only the first row is returned; when the query finds no customer the result is null.
		/// </summary>
		public Customer GetCustomerByOrderId(int orderId)
		{
			CustomerCollection collection = new CustomerCollection();
			using (IReader reader = new DBReader(connection, collection.GetCustomerByOrderIDQuery(orderId)))
			{

				collection.Read(reader);
			}
			if (collection.Rows.Count > 0)
			{
				return (Customer)collection.Rows[0];
			}
			return null;
		}

		/// <summary>
		/// 0L is widened to 0.0 when no row is found, so a missing total and a real zero total look
		/// the same.
		/// </summary>
		public double GetGrandTotalByID(int orderId)
		{
			OrderTotalCollection collection = new OrderTotalCollection();
			using (IReader reader = new DBReader(connection, collection.GetGrandTotalByIdQuery(orderId)))
			{

				collection.Read(reader);
			}
			if (collection.Rows.Count > 0)
			{
				return ((OrderTotal)collection.Rows[0]).TotalValue;
			}
			return 0L;
		}

		public OrderTotalCollection GetOrderTotals(int orderId)
		{
			OrderTotalCollection collection = new OrderTotalCollection();
			// OrderId is set before DefaultSelectQuery is read, so the query is built after the
			// order is known.
			collection.OrderId = orderId;
			using (IReader reader = new DBReader(connection, collection.DefaultSelectQuery))
			{

				collection.Read(reader);
			}
			return collection;

		}

		public double GetSubTotalByID(int orderId)
		{
			OrderTotalCollection collection = new OrderTotalCollection();
			using (IReader reader = new DBReader(connection, collection.GetOrderSubTotalByIdQuery(orderId)))
			{

				collection.Read(reader);
			}
			if (collection.Rows.Count > 0)
			{
				return ((OrderTotal)collection.Rows[0]).TotalValue;
			}
			return 0L;
		}

		public double GetDeliveryChargesByID(int orderId)
		{
			OrderTotalCollection collection = new OrderTotalCollection();
			using (IReader reader = new DBReader(connection, collection.GetDeliveryChargeByIdQuery(orderId)))
			{
				collection.Read(reader);
			}
			if (collection.Rows.Count > 0)
			{
				return ((OrderTotal)collection.Rows[0]).TotalValue;
			}
			return 0L;

		}


		/// <summary>
		/// Unlike the other total lookups, this sums every returned row: rows of 1.5 and 2.0 give
		/// 3.5, and no rows give 0.0.
		/// </summary>
		public double GetTaxTotalByID(int orderId)
		{
			OrderTotalCollection collection = new OrderTotalCollection();
			using (IReader reader = new DBReader(connection, collection.GetTaxTotalByIdQuery(orderId)))
			{
				collection.Read(reader);
			}
			double result = 0.0;
			if (collection.Rows.Count > 0)
			{
				foreach (OrderTotal item in collection.Rows)
				{
					result = result + item.TotalValue;
				}
			}
			return result;

		}
		/// <param name="orderServerId">ServetId</param>
		public bool ExistsOrder(int orderServerId)
		{
			// Any row returned by the query means the order exists.
			OrderCollection collection = new OrderCollection();
			using (IReader reader = new DBReader(connection, collection.ExistsQuery(orderServerId)))
			{
				collection.Read(reader);
			}
			if (collection.Rows.Count > 0)
			{
				return true;
			}
			return false;
		}

		public PurchasedStatistics GetPurchasedStatistics(int productId)
		{
			PurchasedStatisticsCollection collection = new PurchasedStatisticsCollection();
			using (IReader reader = new DBReader(this.Connection, collection.GetPurchasedStatisticsSelectQuery(productId)))
			{
				collection.Read(reader);
			}
			if (collection.Rows.Count > 0)
			{
				return (PurchasedStatistics)collection.Rows[0];
			}
			return null;
		}

		public PurchasedStatisticsCollection Get5MostPurchasedProduct()
		{
			PurchasedStatisticsCollection collection = new PurchasedStatisticsCollection();
			using (IReader reader = new DBReader(this.Connection, collection.Get5MostSelectQuery()))
			{
				collection.Read(reader);
			}
			return collection;
		}


		/// <summary>
		/// Reads the tax with id 1 from the active catalogue rather than from this instance's
		/// catalogue.
		/// </summary>
		public double GetVATValue()
		{
			return Catalogue.ActiveInstance.GetTaxById(1).TaxValue;
		}

		public Tax GetVATTax()
		{
			TaxCollection taxes = new TaxCollection();
			using (IReader reader = new DBReader(connection, taxes.GetTaxByNameQery("VAT' OR Name='vat")))
			{
				taxes.Read(reader);
			}
			if (taxes.Rows.Count > 0)
			{
				return (Tax)taxes.Rows[0];
			}
			return null;
		}

		public double GetVatTotalByOrderId(int orderId)
		{
			OrderTotalCollection totalCollection = new OrderTotalCollection();
			using (IReader reader = new DBReader(connection, totalCollection.GetVATByIdQuery(orderId)))
			{
				totalCollection.Read(reader);
			}
			if (totalCollection.Rows.Count > 0)
			{
				return ((OrderTotal)totalCollection.Rows[0]).TotalValue;
			}
			// With no VAT row the result is double.MinValue, not 0, so callers can tell a missing
			// row from a zero amount.
			return double.MinValue;
		}

		public OrderTotalCollection GetTaxesWithoutVAT(int orderId)
		{
			OrderTotalCollection totalCollection = new OrderTotalCollection();
			using (IReader reader = new DBReader(connection, totalCollection.GetTaxesWithoutVATQuery(orderId)))
			{
				totalCollection.Read(reader);
			}
			return totalCollection;
		}

		/// <summary>
		/// Get Product OrderProduct collecton for order
		/// </summary>
		/// <param name="orderId">Ordr Server ID</param>
		/// <returns>OrderProductCollection</returns>
		public OrderProductCollection GetOrderProductCollectionByOrderId(int orderId)
		{
			OrderProductCollection collection = new OrderProductCollection();
			using (IReader reader = new DBReader(connection, collection.GetOrderIdSelectedQuery(orderId)))
			{

				collection.Read(reader);
			}
			return collection;
		}

		/// <summary>
		/// Get OrderProductOptionCollectio for Product Option
		/// </summary>
		/// <param name="orderProductId">OrderProduct Server ID</param>
		/// <returns>OrderProductOptionCollection</returns>
		public OrderProductOptionCollection GetOrderProductOptionCollectionByProductId(int orderProductId)
		{
			OrderProductOptionCollection collection = new OrderProductOptionCollection();
			using (IReader reader = new DBReader(connection, collection.GetSelectedProductIdQuery(orderProductId)))
			{

				collection.Read(reader);
			}
			return collection;
		}


		/// <summary>
		/// Counts IsNew over the cached Orders collection, so the count stays stale until the cache
		/// is reset.
		/// </summary>
		public int NewOrdersCount
		{
			get
			{
				int res = 0;
				foreach (Order order in Orders)
				{
					if (order.IsNew)
					{
						res++;
					}
				}
				return res;

			}
		}


		protected virtual void OnNewOrderCountChanged(System.EventArgs e)
		{
			if (NewOrderCountChanged != null)
			{
				NewOrderCountChanged(this, e);
			}
		}

		/// <summary>
		/// Only raises the static event; the count itself is recomputed by whoever reads
		/// NewOrdersCount.
		/// </summary>
		public void NotifyNewOrderCountChanged()
		{
			OnNewOrderCountChanged(System.EventArgs.Empty);

		}


		/// <summary>
		/// The archive period in days comes from the user's order settings and is read once per
		/// call.
		/// </summary>
		public void ArchiveOrders()
		{
			ZalmeLin.Framework.CommonUtils.Settings.IOrderSettings orderSettings = ZalmeLin.Framework.CommonUtils.Settings.SettingsUtils.UserSettings.GetOrderSettings();
			int archiveDays = orderSettings.ArchivedPeriod;

			OrderCollection orderCollection=new OrderCollection();
			using (IReader reader = new DBReader(Connection, orderCollection.GetCanArhivedQuery()))
			{
				orderCollection.Read(reader);
				foreach(Order order in orderCollection )
				{
					DateTime orderDate=order.PlacedDate;
					TimeSpan diff=(System.DateTime.Now-orderDate);
					// Only whole days count: with a period of 30, an order placed 30 days and 23
					// hours ago has Days 30 and is kept, while one placed 31 days ago is archived.
					if(diff.Days>archiveDays)
					{
						order.IsArchived=true;
						// The state is stored as the enum member's name, the text Archived.
						order.OrderState=System.Enum.GetName(typeof(OrderState), OrderState.Archived);
					}
				}
				// Changes are written back through the same reader inside the using block, and
				// Write runs even when no order was changed.
				orderCollection.Write(reader);
			}

		}

		/// <summary>
		/// Probes the DownloadDate column with a query; any exception at all is logged as a missing
		/// column and gives false.
		/// </summary>
		public bool CheckDownloadDateField()
		{
			OrderCollection orderCollection = new OrderCollection();
			try
			{
				using (IReader reader = new DBReader(connection, orderCollection.CheckDownloadDateFieldQuery()))
				{
					orderCollection.Read(reader);
				}
				return true;
			}
			catch (Exception e)
			{
				Logger.WarnException("DB version without column - 'DownloadDate' in 'Order' table. ", e);
				return false;
			}
		}



		/// <summary>
		/// Inside daylight saving time the year's DST delta is subtracted: with a one-hour delta,
		/// 14:00 becomes 13:00. Delta.Hours keeps only whole hours, so a 30-minute delta shifts
		/// nothing.
		/// </summary>
		public DateTime DaylightSavingTimeToLocal(DateTime date)
		{
			if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(date))
			{
				int h = TimeZone.CurrentTimeZone.GetDaylightChanges(date.Year).Delta.Hours;
				date = date.AddHours(-h);
			}
			return date;
		}

		/// <summary>
		/// The inverse of DaylightSavingTimeToLocal: it adds the same whole-hour delta when the
		/// date falls inside daylight saving time.
		/// </summary>
		public DateTime DaylightSavingTimeToUniversal(DateTime date)
		{
			if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(date))
			{
				int h = TimeZone.CurrentTimeZone.GetDaylightChanges(date.Year).Delta.Hours;
				date = date.AddHours(h);
			}
			return date;
		}


		#region return all
		/// <summary>
		/// Not cached: each call returns a newly read collection, separate from the Orders
		/// property.
		/// </summary>
		public OrderCollection GetAllOrdrs()
		{
			OrderCollection orders = new OrderCollection();

			using (IReader reader = new DBReader(connection, orders.SelectAllQuery()))
			{

				orders.Read(reader);
			}
			return orders;

		}
		#endregion
		#region OnNotify

		/// <summary>
		/// Reset cache and notify external Catalogue Changed
		/// </summary>
		public void ForseCatalogueChanged()
		{
			ForseCatalogueChanged(false);
		}

		/// <summary>
		/// Reset cache and notify external Catalogue Changed unless events are suppressed
		/// </summary>
		public void ForseCatalogueChanged(bool dontFireEvents)
		{
			// The cache is cleared even when events are suppressed, so the collection properties
			// reload on next access.
			ResetHash();
			if (!dontFireEvents)
			{
				OnCatalogueChanged(System.EventArgs.Empty);
			}
		}
		#endregion

		/// <summary>
		/// Raises the instance CatalogueChanged event, unlike the static events above, which are
		/// shared by every OrderCatalogue.
		/// </summary>
		protected virtual void OnCatalogueChanged(System.EventArgs e)
		{
			if (CatalogueChanged != null)
			{
				CatalogueChanged(this, e);
			}

		}
	}
}
