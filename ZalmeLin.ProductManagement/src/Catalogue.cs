/*
 * Gives product management one access point to catalogue data read through an IConnection, and
 * holds the media library it was built with. Lookups by id build a fresh entity and read it at
 * once. Most list properties go through one of two caches. hashedValues is keyed by
 * HashedCollections or HashedDbObjects values and is emptied by ForseCatalogueChanged.
 * stableCollections is keyed by collection type and is never emptied. Both caches are filled under
 * a lock on the Connection object, so only the first caller for a key runs the query; a few list
 * properties skip the caches and query on every access.
 */
namespace ZalmeLin.ProductManagement{ 
	using System;
	using System.Collections;
	using System.Collections.Generic;
	
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.DB;
	
	using ZalmeLin.Framework.MediaLibraryService;
	
	using ZalmeLin.ProductManagement.ProductCatalogueSettings;
	
	
	public class Catalogue
	{
		#region Fields

		/// <summary>
		/// Used as the query value by FeaturedProductsList, AllFeaturedProducts and
		/// AllProductListProducts (2) and by SpecialOffersProductsList (1).
		/// </summary>
		public static readonly int FeaturedProductListId = 2;
		public static readonly int SpecialOffersProductsListId = 1;
        
		public static readonly int NormalProductSellingTypeId = 0;
		public static readonly int FeaturedProductSellingTypeId = 1;

		public static readonly int SpecialOfferCategoryId = 0;
        
        /// <summary>
        /// Returned by ConnectionId when no id of its own is set; no query in this class uses
        /// ConnectionId, they all run on the connection given to the constructor.
        /// </summary>
        static readonly string DEFAULT_CONNECTION_ID = "ProductCatalogue";
        static readonly int DEFAULT_SHIPPING_TYPE_ID = 1;

		string connectionId;

		public string ConnectionId
		{
			get
			{
				// Whenever ObjectUtils.NotEmpty rejects the stored id, DEFAULT_CONNECTION_ID is
				// returned in its place, so the setter can store a value the getter never shows.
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


		/// <summary>
		/// Static, so one Catalogue is shared process-wide through ActiveInstance; setting it
		/// replaces the reference without touching the old instance's caches or event handlers.
		/// </summary>
		static Catalogue activeInstance = null;			
        public event EventHandler CatalogueChanged;

		public static Catalogue ActiveInstance
		{
			get
			{
				return activeInstance;
			}
			set
			{
				activeInstance = value;
			}
		}

		IConnection connection = null;
		public IConnection Connection { get { return connection; } }

		/// <summary>
		/// hashedValues holds collections and single rows loaded on first use and is cleared by
		/// ResetHash; stableCollections is keyed by collection Type, is only ever added to, and so
		/// lives as long as this Catalogue.
		/// </summary>
		Hashtable hashedValues = new Hashtable();
		Hashtable stableCollections = new Hashtable();

		IMediaLibrary mediaLibrary = null;

		#endregion
		#region Methods

		public Catalogue( IConnection connection, IMediaLibrary mediaLibrary)
		{
			// Every query in this class runs on this connection, and the same object serves as the
			// lock for both caches.
			this.connection = connection;
			this.mediaLibrary = mediaLibrary;
		}

		/// <summary>
		/// Creates an empty entity of the given type, runs its DefaultSelectQuery with param as the
		/// query values, and lets the entity fill itself from the reader, which is disposed once
		/// Read returns. The last reader argument is true exactly when the entity is an
		/// AbstractDbObjectEntity. Nothing is cached here; every call reads the database.
		/// </summary>
		protected AbstractDbEntity CreateAndReadDbObject(Type dbObjectType, params object[] param  )
		{
			AbstractDbEntity dbObjectValue = (AbstractDbEntity)ObjectUtils.CreateInstance( dbObjectType );
			using( DBReader r = new DBReader( Connection, dbObjectValue.DefaultSelectQuery, param, dbObjectValue is AbstractDbObjectEntity ) )
			{
				dbObjectValue.Read( r );
			}

			return dbObjectValue;
		}

		public void ReadDbObject(AbstractDbObjectEntity dbObject, Boolean dontReadComplexValues)
		{
			object[] queryParams;
            
            // A child entity takes its query values from its parent: each parameter name parsed
            // from DefaultSelectQuery is looked up on ParentEntity with GetProperty and passed as
            // a string, in parse order. For example, one parameter named ProductId gets the
            // parent's ProductId, say 42, as "42". Without a parent the query runs with no values.
            if (dbObject.ParentEntity != null)
            {
                IList entryQueryParams = DBParamParser.GetList(dbObject.DefaultSelectQuery, true);
                ArrayList list = new ArrayList();
                foreach (string param in entryQueryParams)
                {
                    list.Add(dbObject.ParentEntity.GetProperty( param).ToString());
                }

                queryParams = (object[])list.ToArray(typeof(object));
            }
            else
            {
                queryParams = new object[0];
            }
			using( DBReader r = new DBReader( Connection, dbObject.DefaultSelectQuery, queryParams, dontReadComplexValues  ) )
			{
				dbObject.Read( r );
			}
		}
		
		public AbstractDbEntity Exists( Type dbObjectType, string columnName, string value )
		{
			AbstractDbEntity dbObjectValue = (AbstractDbEntity)ObjectUtils.CreateInstance( dbObjectType );

			// This condition starts with AND, so the default query must already end in a WHERE
			// clause; columnName goes into the SQL text as given and only value is passed as a
			// parameter.
			string condition = " AND " + columnName + "=:value";
			
			if (dbObjectType == typeof(ProductCollection))
			{
				// For ProductCollection the default condition is replaced: everything from the
				// first lowercase "where" onward is cut and a new where on columnName is added,
				// e.g. "... where X" becomes "... where Name=:value". The search is case
				// sensitive, and with no "where" IndexOf gives -1, which Remove rejects with an
				// exception.
				string query = dbObjectValue.DefaultSelectQuery;
				int index = query.IndexOf("where");
				query = query.Remove(index, query.Length - index);
				query += " where " + columnName + "=:value";
				using (DBReader r = new DBReader(Connection, query, new object[] { value }, dbObjectValue is AbstractDbObjectEntity))
				{
					dbObjectValue.Read(r);
				}
				return dbObjectValue;
			}

			// The filled entity is returned in every case; this method does not itself test
			// whether any row was found.
			using( DBReader reader = new DBReader( Connection, dbObjectValue.DefaultSelectQuery + condition, new object[] { value }, dbObjectValue is AbstractDbObjectEntity ) )
			{
				dbObjectValue.Read( reader );
			}

            return dbObjectValue;
		}

		public AbstractDbEntity GetExists(Type dbObjectType, string columnName, string value)
		{
			AbstractDbEntity dbObjectValue = (AbstractDbEntity)ObjectUtils.CreateInstance(dbObjectType);

			// The table comes from DbObject in square brackets and the column is compared with
			// LIKE, so the caller's value may carry SQL wildcards: "Ac%" matches every value that
			// starts with Ac.
			string query =string.Format("SELECT * FROM [{0}] WHERE {1} like :value", dbObjectValue.DbObject, columnName );
			using( DBReader r = new DBReader( Connection, query, new object[] { value }, dbObjectValue is AbstractDbObjectEntity ) )
			{
				dbObjectValue.Read( r );
			}
			return dbObjectValue;
		}
		
		
		#region Country

		public Country[] AllCountries 
		{
			get
			{
				// Copies the cached Countries collection into a typed array; the other All
				// properties built on cached collections work the same way, reading the database
				// only on first use or after a reset.
				return (Country[])Countries.GetItemsAsArray(typeof(Country));
			}
		}
		
		public CountryCollection Countries
		{
			get
			{
				return (CountryCollection)GetCollection(HashedCollections.Countries, typeof(CountryCollection));
			}
		}

		/// <summary>
		/// Returns the cached collection for collectionName and reads it on first use. Lookup and
		/// load run under one lock, so concurrent first callers run the query once. The type check
		/// guards a key used with two types: the type that loaded first stays, and the other caller
		/// gets an ArgumentException. AllPaymentMethods and PaymentMethods share one key and one
		/// type, so they return the same instance.
		/// </summary>
		AbstractDbObjectEntity GetCollection(HashedCollections collectionName, Type collectionType )
		{
			lock( Connection )
			{
				AbstractDbObjectEntity collectionValue = (AbstractDbObjectEntity)GetHashedValue( collectionName );
				if( collectionValue == null )
				{
					collectionValue = (AbstractDbObjectEntity)CreateAndReadDbObject( collectionType );
					PutValueToHash( collectionName, collectionValue );
				}
				if( collectionValue.GetType() != collectionType )
				{
					throw new ArgumentException( "Invalid " + collectionName + " for " + collectionType );
				}
				return collectionValue;
			}
		}

		/// <summary>
		/// Same caching as GetCollection, for single rows. param is used only by the call that
		/// loads the row; later calls get the cached row whatever values they pass, until ResetHash
		/// clears it.
		/// </summary>
		AbstractDbRowEntity GetDbObject( HashedDbObjects dbObjectName, Type dbObjectType, params object[] param )
		{
			lock( Connection )
			{
				AbstractDbRowEntity dbObject = (AbstractDbRowEntity)GetHashedValue( dbObjectName);
				if( dbObject == null )
				{
					dbObject= (AbstractDbRowEntity)CreateAndReadDbObject( dbObjectType, param);
					PutValueToHash( dbObjectName, dbObject);
				}
				if( dbObject.GetType() != dbObjectType )
				{
					throw new ArgumentException( "Invalid " + dbObjectName + " for " + dbObjectType );
				}
				return dbObject;
			}
		}
		
		#endregion
		
		#region PaymentMethod
		public PaymentMethodCollection AllPaymentMethods
		{
			get
			{
				return (PaymentMethodCollection)GetCollection(HashedCollections.PaymentMethods, typeof(PaymentMethodCollection));
			}
		}

		public SecureServiceProviderCollection SecureServiceProviders
		{
			get
			{
				return (SecureServiceProviderCollection)GetCollection(HashedCollections.SecureServiceProviders, typeof(SecureServiceProviderCollection));
			}
		}

		public PaymentMethodCollection PaymentMethods
		{
			get
			{
				return (PaymentMethodCollection)GetCollection(HashedCollections.PaymentMethods, typeof(PaymentMethodCollection));
			}
		}

		public SecureServiceProvider[] AllSecureServiceProviders
		{
			get
			{				
				return (SecureServiceProvider[])this.SecureServiceProviders.GetItemsAsArray(typeof(SecureServiceProvider));
			}
		}

		public SecureServiceProvider GetSSPById(int id)
		{
			return (SecureServiceProvider)CreateAndReadDbObject(typeof(SecureServiceProvider), id);
		}
		#endregion
		#region RestOfTheWorldCountry
		public Country[] AllRestOfTheWorldCountries 
		{
			get
			{
				return (Country[])RestOfTheWorldCountries.GetItemsAsArray(typeof(Country));
			}
		}
		
		public CountryWithoutRegionCollection RestOfTheWorldCountries
		{
			get
			{
				return (CountryWithoutRegionCollection)GetCollection(HashedCollections.RestOfTheWorldCountries, typeof(CountryWithoutRegionCollection));
			}
		}
		
		public Country GetCountryById(int id) 
		{
			return (Country)CreateAndReadDbObject(typeof(Country), id);
		}
		#endregion
		
		public TaxCollection Taxes 
		{
			get
			{
				return (TaxCollection)GetCollection(HashedCollections.Taxes, typeof(TaxCollection));
			}
		}


		
		#region ShippingTaxCalculationType
		public ShippingTaxCalculationType[] AllShippingTaxCalculationType
		{
			get
			{
				 return (ShippingTaxCalculationType[])ShippingTaxCalculationTypes.GetItemsAsArray(typeof(ShippingTaxCalculationType));
			}
		}
		
		public  ShippingTaxCalculationTypeCollection ShippingTaxCalculationTypes
		{
			get
			{
		         return (ShippingTaxCalculationTypeCollection)GetCollection(HashedCollections.ShippingTaxCalculationTypes, typeof(ShippingTaxCalculationTypeCollection));;
			}
		}
		
		public ShippingTaxCalculationType GetShippingTaxCalculationTypeById (int id) 
		{
			return (ShippingTaxCalculationType)CreateAndReadDbObject(typeof(ShippingTaxCalculationType), id);
		}
		#endregion

		#region ProductCatalogueLayout
		public CatalogueLayout[] AllCatalogueLayout
		{
			get
			{
				return (CatalogueLayout[])CatalogueLayouts.GetItemsAsArray(typeof(CatalogueLayout));
			}
		}

		public CatalogueLayoutCollection CatalogueLayouts
		{
			get
			{
				return (CatalogueLayoutCollection)GetCollection(HashedCollections.CatalogueLayout, typeof(CatalogueLayoutCollection)); ;
			}
		}

		public CatalogueLayout GetCatalogueLayoutById(int id)
		{
			return (CatalogueLayout)CreateAndReadDbObject(typeof(CatalogueLayout), id);
		}
		#endregion

		#region ProductCategoryLayout
		public CategoryLayout[] AllCategoryLayout
		{
			get
			{
				return (CategoryLayout[])CategoryLayouts.GetItemsAsArray(typeof(CategoryLayout));
			}
		}

		public CategoryLayoutCollection CategoryLayouts
		{
			get
			{
				return (CategoryLayoutCollection)GetCollection(HashedCollections.CategoryLayout, typeof(CategoryLayoutCollection)); ;
			}
		}

		public CategoryLayout GetCategoryLayoutById(int id)
		{
			return (CategoryLayout)CreateAndReadDbObject(typeof(CategoryLayout), id);
		}
		#endregion
		#region Region
		public Region[] AllRegions 
		{
			get
			{
				return (Region[])Regions.GetItemsAsArray(typeof(Region));
			}
		}
		
		public RegionCollection Regions
		{
			get
			{
				return (RegionCollection)GetCollection(HashedCollections.Regions, typeof(RegionCollection));
			}
		}
		
		public Region GetRegionById(int id) 
		{
			return (Region)CreateAndReadDbObject(typeof(Region), id);
		}
		#endregion


		/// <summary>
		/// Lookups by id like this one always read afresh and never enter a cache.
		/// </summary>
		public Product GetProductById(int id)
		{
			return (Product)CreateAndReadDbObject(typeof(Product), id);
		}
		public Product GetProductByStockItemId(string stockItemId)
		{
			ProductCollection products = new ProductCollection();
			// The collection builds the query text from stockItemId, so the reader gets no
			// separate values; the first row read is returned, and null when there is none.
			using (DBReader r = new DBReader(connection, products.GetProductByStockItemIdQuery(stockItemId), new object[0] ))
			{
				products.Read(r);
			}
			if (products.Rows.Count > 0)
			{
				return (Product)products.Rows[0];
			}
			else
				return null;
		}
		
		public ProductTax GetProductTaxById(int productId, int taxId)
		{
			return (ProductTax)CreateAndReadDbObject(typeof(ProductTax), productId, taxId);
		}
		
		#region ShippingType
		
		public ShippingType GetShippingTypeById(int id) 
		{
			return (ShippingType)CreateAndReadDbObject(typeof(ShippingType), id);
		}

		public ShippingType GetDefaultShippingType() 
		{
			return GetShippingTypeById(DEFAULT_SHIPPING_TYPE_ID);
		}

        public ShippingType[] AllShippingTypes
        {
            get
            {
                return (ShippingType[])ShippingTypes.GetItemsAsArray(typeof(ShippingType));
            }
        }
        
        public ShippingTypeCollection ShippingTypes
        {
            get
            {
                return (ShippingTypeCollection)GetCollection(HashedCollections.ShippingTypes, typeof(ShippingTypeCollection));
            }
        }

		public ProductCollection GetSimpleProducts(int sellingTypeId)
		{
			// sellingTypeId is written into the SQL text, e.g. 1 appends " where
			// ProductSellingTypeId=1" to the collection's default query; the result is read anew
			// on every call.
			string condition = " where ProductSellingTypeId=" + sellingTypeId.ToString();
			ProductCollection products = (ProductCollection)ObjectUtils.CreateInstance(typeof(ProductCollection));
			using (DBReader r = new DBReader(Connection, products.DefaultSelectQuery + condition, new object[0], true))
			{
				products.Read(r);
			}
			return products;
		}
        #endregion
		
		#region Shipping
		
		public ShippingCollection Shippings
		{
			get
			{
				return (ShippingCollection)GetCollection(HashedCollections.Shippings, typeof(ShippingCollection));
			}
		}
		
		public Shipping GetShippingById(int id) 
		{
			return (Shipping)CreateAndReadDbObject(typeof(Shipping), id);
		}
		

		#endregion
		
		#region Tax


		public Tax[] AllTaxes 
		{
			get
			{
				return (Tax[])Taxes.GetItemsAsArray(typeof(Tax));
			}
		}
		
		public Shipping[] AllShippings
		{
			get
			{
				return (Shipping[])Shippings.GetItemsAsArray(typeof(Shipping));
			}
		}
		
		#endregion

		#region Category
		public Category[] AllCategories 
		{
			get
			{
				return (Category[])Categories.GetItemsAsArray(typeof(Category));
			}
		}


		public Brand[] AllBrands
		{
			get
			{
				return (Brand[])Brands.GetItemsAsArray(typeof(Brand));
			}
		}

		public Brand GetBrandById(int id)
		{
			return (Brand)CreateAndReadDbObject(typeof(Brand), id);
		}

		public MeasureUnit[] AllMeasureUnits
		{
			get
			{
				return (MeasureUnit[])MeasureUnits.GetItemsAsArray(typeof(MeasureUnit));
			}
		}
		
		
		public BrandCollection Brands
		{
			get
			{
				return (BrandCollection)GetCollection(HashedCollections.Brands, typeof(BrandCollection));
			}
		}
		
		public CategoryCollection Categories
		{
			get
			{
				return (CategoryCollection)GetCollection(HashedCollections.Categories, typeof(CategoryCollection));
			}
		}
		
		public Category GetCategoryById(int id) 
		{
			return (Category)CreateAndReadDbObject(typeof(Category), id);
		}
		
		public CategoryCollection GetCategoryCollectionByParentId( int parentId )
		{
			CategoryCollection c = new CategoryCollection();
			// An id that ObjectUtils.IsEmpty counts as empty selects the categories with a null
			// ParentId; any other id, e.g. 5, sets the condition " ParentId=5". QueryCondition is
			// set before DefaultSelectQuery is read for the reader.
			if (ObjectUtils.IsEmpty(parentId))
			{
				c.QueryCondition = " ParentId is Null";
			}
			else 
			{
				c.QueryCondition = string.Format(" ParentId={0}", parentId);
			}
			using( DBReader r = new DBReader( Connection, c.DefaultSelectQuery, new object[0] ) )
			{
				c.Read( r );
			}
			return c;			
		}

		#endregion
		#region Currency
	
		public Currency[] AllCurrencies 
		{
			get
			{
				return (Currency[])Currencies.GetItemsAsArray(typeof(Currency));
			}
		}		
		public CurrencyCollection Currencies
		{
			get
			{
				return (CurrencyCollection)GetCollection(HashedCollections.Currencies, typeof(CurrencyCollection));
			}
		}
		public Currency GetCurrencyById(int currencyId) 
		{
			return (Currency)CreateAndReadDbObject(typeof(Currency), currencyId);
		}
		#endregion

		#region CurrencyExchangeRate
		/// <summary>
		/// This property, like MeasureUnits, CountryInRegion, AllProdructSellingType and
		/// AllProductComponent, reads a new collection on every access instead of using a cache, so
		/// each read returns a new instance.
		/// </summary>
		public CurrencyExchangeRateCollection CurrencyExchangeRates
		{
			get
			{
				return (CurrencyExchangeRateCollection)CreateAndReadDbObject(typeof(CurrencyExchangeRateCollection));
			}
		}
		public CurrencyExchangeRate GetCurrencyExchangeRateByCode(string fromCode, string toCode) 
		{
			return (CurrencyExchangeRate)CreateAndReadDbObject(typeof(CurrencyExchangeRate), fromCode, toCode);
		}
		#endregion

		#region MeasureUnit
		public MeasureUnitCollection MeasureUnits
		{
			get
			{
				return (MeasureUnitCollection)CreateAndReadDbObject(typeof(MeasureUnitCollection));
			}
		}
		public MeasureUnit GetMeasureUnitById(int id) 
		{
			return (MeasureUnit)CreateAndReadDbObject(typeof(MeasureUnit), id);
		}
		#endregion

		#region CountryInRegion
		public CountryInRegionCollection CountryInRegion
		{
			get
			{
				return (CountryInRegionCollection)CreateAndReadDbObject(typeof(CountryInRegionCollection));
			}
		}

		/// <summary>
		/// Reads the collection with regionId as its single query value; the overload below reads
		/// one CountryInRegion row by region and country.
		/// </summary>
		public CountryInRegionCollection GetCountryInRegionById(int regionId) 
		{
			return (CountryInRegionCollection)CreateAndReadDbObject(typeof(CountryInRegionCollection), regionId);
		}
		public CountryInRegion GetCountryInRegionById(int regionId, int countryId) 
		{
			return (CountryInRegion)CreateAndReadDbObject(typeof(CountryInRegion), regionId, countryId);
		}
		
		#endregion
		#region Tax

		public Tax GetTaxById(int id) 
		{
			return (Tax)CreateAndReadDbObject(typeof(Tax), id);
		}
		#endregion

		#region ProductList
		public ProductList GetProductListById(int id) 
		{
			return (ProductList)CreateAndReadDbObject(typeof(ProductList), id);
		}
		public ProductList[] AllProductLists
		{
			get
			{
				return (ProductList[])ProductLists.GetItemsAsArray(typeof(ProductList));
			}
		}
		
		public ProductListCollection ProductLists
		{
			get
			{
				return (ProductListCollection)GetCollection(HashedCollections.ProductLists, typeof(ProductListCollection));
			}
		}
		#endregion
		#region ProductSellingType
		public ProductSellingType GetSellingTypeById(int id) 
		{
			return (ProductSellingType)CreateAndReadDbObject(typeof(ProductSellingType), id);
		}
		
		public ProductSellingTypeCollection AllProdructSellingType 
		{
			get
			{
				return (ProductSellingTypeCollection)CreateAndReadDbObject(typeof(ProductSellingTypeCollection));
			}
		}
		
		public ProductSellingType[] AllProductSellingTypes
		{
			get
			{
				return (ProductSellingType[])ProductSellingTypes.GetItemsAsArray(typeof(ProductSellingType));
			}
		}
		#endregion

        public ProductComponentPriceRule GetProductComponentPriceRuleById(int id)
        {
            // Linear search of the stable price-rule collection, which ForseCatalogueChanged does
            // not reload. An id with no rule throws ArgumentException, e.g.
            // ProductComponentPriceRule with id "7" not found.
            foreach (ProductComponentPriceRule pcpr in AllProductComponentPriceRule)
            {
                if (pcpr.Id == id)
                {
                    return pcpr;
                }
            }

            throw new ArgumentException("ProductComponentPriceRule with id \"" + id + "\" not found.");
        }

        public ProductSellingType GetProductSellingTypeById(int id)
        {
            // Searches the stable ProductSellingTypes collection, unlike GetSellingTypeById, which
            // queries the database on every call; a missing id throws ArgumentException.
            foreach (ProductSellingType pst in this.ProductSellingTypes)
            {
                if (pst.Id == id)
                {
                    return pst;
                }
            }

            throw new ArgumentException("ProductSellingType with id \"" + id + "\" not found.");
        }

        /// <summary>
        /// Held in stableCollections, while ProductComponentPriceRules below is held in
        /// hashedValues; the two are separate instances, and only the latter is reloaded after
        /// ForseCatalogueChanged.
        /// </summary>
        public ProductComponentPriceRuleCollection AllProductComponentPriceRule
        {
            get
            {
                return (ProductComponentPriceRuleCollection)GetStableCollection(typeof(ProductComponentPriceRuleCollection));
            }
        }

		public ProductSellingTypeCollection ProductSellingTypes
		{
			get
			{
				return (ProductSellingTypeCollection)GetStableCollection(typeof (ProductSellingTypeCollection));
			}
		}

        public ProductComponentPriceRule[] AllProductComponentPriceRules
        {
            get
            {
                return (ProductComponentPriceRule[])ProductComponentPriceRules.GetItemsAsArray(typeof(ProductComponentPriceRule));
            }
        }

        public ProductComponentPriceRuleCollection ProductComponentPriceRules
        {
            get
            {
                return (ProductComponentPriceRuleCollection)GetCollection(HashedCollections.ProductComponentPriceRules, typeof(ProductComponentPriceRuleCollection));
            }
        }
		#region ProductListProduct
		public ProductListProduct GetProductListProductById(int id) 
		{
			return (ProductListProduct)CreateAndReadDbObject(typeof(ProductListProduct), id);
		}
		public ProductComponentCollection GetProductComponentCollectionByProductId(int productId) 
		{
			ProductComponentCollection c = new ProductComponentCollection();
			// productId goes only to the collection's query builder; the reader is given no
			// separate values.
			using(DBReader r = new DBReader(Connection, c.GetComponentsSelectQuery(productId)))
			{
				c.Read( r );
			}
			return c;
		}

		public ProductCollection GetProductCollectionByComponentProductId(int productId)
		{
			ProductComponentCollection c = new ProductComponentCollection();
			ProductCollection p = new ProductCollection();
			using( DBReader r = new DBReader( Connection, c.ComponentSelectQuery(productId)))
			{
				c.Read(r);
			}
			// Each component row costs one more query: its ProductId is the single query value for
			// a new Product, which is added to the result in component row order.
			foreach (ProductComponent pc in c.Rows)
			{
				Product product = new Product();
				using( DBReader r = new DBReader( Connection, product.DefaultSelectQuery, pc.ProductId ))
				{
					product.Read(r);
                    p.Add(product);
				}
			}
			return p;
		}

		public ProductComponent GetProductComponentByProductId(int productId)
		{
			ProductComponentCollection c = new ProductComponentCollection();
			using (DBReader r = new DBReader(Connection, c.GetComponentsSelectQuery(productId)))
			{
				c.Read(r);
			}
			// Returns the first component row for the product, or null when the query found none.
			if (c == null || c.Rows.Count == 0)
			{
				return null;
			}
			return (ProductComponent)c.Rows[0];
		}
		
		public ProductListProductCollection GetProductListProductCollectionById(int productListId) 
		{
			return (ProductListProductCollection)CreateAndReadDbObject(typeof(ProductListProductCollection), productListId);
		}
		public ProductListProductCollection AllFeaturedProducts
		{
			get
			{
				return (ProductListProductCollection)CreateAndReadDbObject(typeof(ProductListProductCollection), FeaturedProductListId);
			}
		}
		public ProductList FeaturedProductsList 
		{
			get
			{
				return (ProductList)CreateAndReadDbObject(typeof(ProductList), FeaturedProductListId);
			}
		}
        public ProductList SpecialOffersProductsList
        {
            get
            {
                return (ProductList)CreateAndReadDbObject(typeof(ProductList), SpecialOffersProductsListId);
            }
        }

		public ProductListProduct[] AllProductListProducts
		{
			get
			{
				// Reads the list with FeaturedProductListId afresh on each access and copies its
				// rows into an array.
				return (ProductListProduct[])AllFeaturedProducts.GetItemsAsArray(typeof(ProductListProduct));
			}
		}
		
		public ProductListProductCollection ProductListProducts
		{
			get
			{
				return (ProductListProductCollection)GetCollection(HashedCollections.ProductListProducts, typeof(ProductListProductCollection));
			}
		}
        public SpecialOfferCollection SPECIALOfferProducts
        {
            get
            {
                return (SpecialOfferCollection)GetCollection(HashedCollections.NProductListProducts, typeof(SpecialOfferCollection));
            }
        }

		#endregion

		#region ProductComponent
		public ProductComponent GetProductComponentById(int id)
		{
			return (ProductComponent)CreateAndReadDbObject(typeof(ProductComponent), id);
		}

		public ProductComponentCollection AllProductComponent
		{
			get
			{
				return (ProductComponentCollection)CreateAndReadDbObject(typeof(ProductComponentCollection));
			}
		}
        public ProductComponent[] AllProductComponents
        {
            get
            {
                return (ProductComponent[])ProductComponents.GetItemsAsArray(typeof(ProductComponent));
            }
        }

        public ProductComponentCollection ProductComponents
        {
            get
            {
                return (ProductComponentCollection)GetCollection(HashedCollections.ProductComponents, typeof(ProductComponentCollection));
            }
        }
		#endregion

		public Settings GetSettings()
		{
			// Read with query value 1 on first use and cached under HashedDbObjects.Settings until
			// the next reset.
			return (Settings)GetDbObject(HashedDbObjects.Settings, typeof(Settings), 1);
		}

		public IMediaLibrary MediaLibrary
		{
			get
			{
				return mediaLibrary;
			}
		}

		#region Working with hashes
		
		
		/// <summary>
		/// Clears only hashedValues, under the same lock the loaders hold, so a load already
		/// running finishes before the cache is emptied; stableCollections keeps its entries.
		/// </summary>
		void ResetHash()
		{
			lock( Connection )
			{
				hashedValues.Clear();
			}
		}
		
		/// <summary>
		/// No lock of its own; callers hold the lock on Connection. A missing key gives null from
		/// the Hashtable, which the loaders treat as not loaded yet.
		/// </summary>
		protected object GetHashedValue( object hashName )
		{
			return hashedValues[hashName];
		}
		
		protected void PutValueToHash(object hashName, object value)
		{				
			hashedValues[hashName] = value;
		}
		#endregion


		protected virtual void OnCatalogueChanged(EventArgs e)
		{
			if (CatalogueChanged != null)
			{
				CatalogueChanged(this, e);
			}
		}

		/// <summary>
		/// Forse products catalogue changed
		/// </summary>
		public void ForseCatalogueChanged()
		{
            ForseCatalogueChanged(false);
		}
        
        /// <summary>
        /// Forse products catalogue changed
        /// </summary>
        public void ForseCatalogueChanged(Boolean dontFireEvents)
        {
            // The cache is cleared before the event fires, so handlers that read collection
            // properties get fresh data from the database; passing true clears it without
            // notifying anyone.
            ResetHash();
            if (!dontFireEvents)
            {
                OnCatalogueChanged(EventArgs.Empty);
            }
        }

		AbstractDbObjectEntity GetStableCollection(Type collectionType)
		{
			lock (Connection)
			{
				// Cached per collection type rather than per HashedCollections key; Add never
				// meets a duplicate, because the miss check and the insert run under one lock.
				AbstractDbObjectEntity collectionValue = (AbstractDbObjectEntity)stableCollections[collectionType];
				if (collectionValue == null)
				{
					collectionValue = (AbstractDbObjectEntity)CreateAndReadDbObject(collectionType);
					stableCollections.Add(collectionType, collectionValue);
				}
				return collectionValue;
			}
		}
		
		/// <summary>
		/// Get maximum product option ListOrder (used when new products is created for generation ListOrder)
		/// </summary>
		/// <param name="productId">Product Id</param>
		/// <returns>Maximum ListOrder</returns>
		public int GetMaxProductOptionListOrder(int productId)
		{
			ProductOptionCollection c = new ProductOptionCollection();
			// productId is the single query value of the collection's max-ListOrder query.
			using (DBReader r = new DBReader(connection, c.GetMaxListOrderSelectQuery(), productId))
			{
				c.Read(r);
			}

			// Any row count other than one, such as no rows for a product without options, gives
			// 0.
			if (c.Rows.Count == 1)
			{
				return ((ProductOption)c.Rows[0]).ListOrder;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Static, so handlers hear ReloadCategories from every Catalogue instance.
		/// ReloadCategories only raises this event; the cached Categories collection stays until
		/// ForseCatalogueChanged clears it.
		/// </summary>
		public static event EventHandler CategoriesChanged;

		/// <summary>
		/// Reload categories
		/// </summary>
		public void ReloadCategories()
		{
            if (CategoriesChanged != null)
            {
                CategoriesChanged(this, EventArgs.Empty);
            }
		}
		#endregion
	}
}
