-- The blank product catalogue: tables, relationships and the rows the program expects to find.
-- The build turns this text into ProductCatalogue.mdb (a SQLite file, opened through the Jet
-- stand-in in stubs/Jet). Column types are chosen so that the file hands back the CLR types the
-- entities hold: INT -> Int32, DOUBLE -> Double, BIT -> Boolean, DATETIME -> DateTime, TEXT -> String.
-- Text compares without case, as in Jet.

PRAGMA foreign_keys = ON;

-- Next free Id of each table (framework Sequence).
CREATE TABLE [Sequence] (
	TableName TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
	NextSequence INT
);

-- Product catalogue

CREATE TABLE [Category] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL,
	ParentId INT REFERENCES [Category] (Id),
	Description TEXT COLLATE NOCASE,
	ThumbnailImageId TEXT COLLATE NOCASE,
	ListPosition INT
);

CREATE TABLE [Brand] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	ThumbnailImageId TEXT COLLATE NOCASE,
	ListPosition INT
);

CREATE TABLE [MeasureUnit] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE
);

CREATE TABLE [ProductSellingType] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE,
	SupportClassName TEXT COLLATE NOCASE
);

CREATE TABLE [ProductComponentPriceRule] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE,
	SupportClassName TEXT COLLATE NOCASE
);

CREATE TABLE [Product] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL,
	StockItemId TEXT COLLATE NOCASE UNIQUE,
	CategoryId INT REFERENCES [Category] (Id),
	BrandId INT REFERENCES [Brand] (Id),
	ForSale BIT NOT NULL DEFAULT 0,
	MeasureUnitId INT REFERENCES [MeasureUnit] (Id),
	Quantity INT,
	Weight DOUBLE,
	DeliveryTime INT,
	Price DOUBLE,
	ShowOnWeb BIT NOT NULL DEFAULT 0,
	ShortDescription TEXT COLLATE NOCASE,
	FeatureDescription TEXT COLLATE NOCASE,
	MinQuantityInStock INT,
	IsMonitoredItem INT,
	ProductSellingTypeId INT,
	UseOverrideTaxValues BIT NOT NULL DEFAULT 0
);

CREATE TABLE [ProductOption] (
	Id INT NOT NULL PRIMARY KEY,
	ProductId INT REFERENCES [Product] (Id) ON DELETE CASCADE,
	Name TEXT COLLATE NOCASE,
	OptionType TEXT COLLATE NOCASE,
	OptionValue TEXT COLLATE NOCASE,
	ListOrder INT
);

CREATE TABLE [ProductImage] (
	Id INT NOT NULL PRIMARY KEY,
	ImageId TEXT COLLATE NOCASE,
	ProductId INT REFERENCES [Product] (Id) ON DELETE CASCADE,
	ImageType TEXT COLLATE NOCASE,
	ListPosition INT
);

CREATE TABLE [ProductComponent] (
	ProductId INT NOT NULL REFERENCES [Product] (Id) ON DELETE CASCADE,
	ComponentId INT NOT NULL REFERENCES [Product] (Id) ON DELETE CASCADE,
	QuantityInProduct INT,
	PriceRuleId INT,
	PriceRuleValue DOUBLE,
	PRIMARY KEY (ProductId, ComponentId)
);

CREATE TABLE [ProductList] (
	Id INT NOT NULL PRIMARY KEY,
	Description TEXT COLLATE NOCASE,
	StartDate DATETIME,
	EndDate DATETIME,
	Enabled BIT NOT NULL DEFAULT 0
);

CREATE TABLE [ProductListProduct] (
	ProductId INT NOT NULL REFERENCES [Product] (Id) ON DELETE CASCADE,
	ProductListId INT NOT NULL REFERENCES [ProductList] (Id) ON DELETE CASCADE,
	ListPosition INT,
	PRIMARY KEY (ProductId, ProductListId)
);

-- Countries, regions and taxes

CREATE TABLE [Country] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	Code TEXT COLLATE NOCASE
);

CREATE TABLE [Region] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	Strict BIT NOT NULL DEFAULT 0
);

CREATE TABLE [CountryInRegion] (
	RegionId INT NOT NULL REFERENCES [Region] (Id) ON DELETE CASCADE,
	CountryId INT NOT NULL REFERENCES [Country] (Id) ON DELETE CASCADE,
	PRIMARY KEY (RegionId, CountryId)
);

CREATE TABLE [Tax] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	Percentage DOUBLE,
	FlatValue DOUBLE
);

CREATE TABLE [TaxRegion] (
	TaxId INT NOT NULL REFERENCES [Tax] (Id) ON DELETE CASCADE,
	RegionId INT NOT NULL REFERENCES [Region] (Id) ON DELETE CASCADE,
	PRIMARY KEY (TaxId, RegionId)
);

CREATE TABLE [ProductTax] (
	ProductId INT NOT NULL REFERENCES [Product] (Id) ON DELETE CASCADE,
	TaxId INT NOT NULL REFERENCES [Tax] (Id) ON DELETE CASCADE,
	IsApplied BIT NOT NULL DEFAULT 0,
	Percentage DOUBLE,
	FlatValue DOUBLE,
	PRIMARY KEY (ProductId, TaxId)
);

-- Shipping

CREATE TABLE [ShippingType] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE
);

CREATE TABLE [Shipping] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	ShippingTypeId INT,
	FreeOverAmountPrice DOUBLE,
	BaseCost DOUBLE,
	PerItemCost DOUBLE
);

CREATE TABLE [ShippingDetail] (
	Id INT NOT NULL PRIMARY KEY,
	ShippingId INT REFERENCES [Shipping] (Id) ON DELETE CASCADE,
	Value DOUBLE,
	Cost DOUBLE
);

CREATE TABLE [ShippingRegion] (
	ShippingId INT NOT NULL REFERENCES [Shipping] (Id) ON DELETE CASCADE,
	RegionId INT NOT NULL REFERENCES [Region] (Id) ON DELETE CASCADE,
	PRIMARY KEY (ShippingId, RegionId)
);

CREATE TABLE [ShippingTax] (
	ShippingId INT NOT NULL REFERENCES [Shipping] (Id) ON DELETE CASCADE,
	TaxId INT NOT NULL REFERENCES [Tax] (Id) ON DELETE CASCADE,
	PRIMARY KEY (ShippingId, TaxId)
);

CREATE TABLE [ProductShipping] (
	ProductId INT NOT NULL REFERENCES [Product] (Id) ON DELETE CASCADE,
	ShippingId INT NOT NULL REFERENCES [Shipping] (Id) ON DELETE CASCADE,
	PRIMARY KEY (ProductId, ShippingId)
);

CREATE TABLE [ShippingTaxCalculationType] (
	Id INT NOT NULL PRIMARY KEY,
	Code TEXT COLLATE NOCASE,
	Name TEXT COLLATE NOCASE
);

-- Payments, currencies and shop settings

CREATE TABLE [SecureServiceProvider] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	URL TEXT COLLATE NOCASE,
	SupportClassName TEXT COLLATE NOCASE,
	Configuration TEXT COLLATE NOCASE
);

CREATE TABLE [PaymentMethod] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	Description TEXT COLLATE NOCASE,
	Strict BIT NOT NULL DEFAULT 0,
	SspId INT,
	Online BIT NOT NULL DEFAULT 0,
	Allowed BIT NOT NULL DEFAULT 0
);

CREATE TABLE [Currency] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE NOT NULL UNIQUE,
	ShortName TEXT COLLATE NOCASE,
	Symbol TEXT COLLATE NOCASE,
	DisplayFormat TEXT COLLATE NOCASE,
	GroupingSeparator TEXT COLLATE NOCASE,
	DecimalSeparator TEXT COLLATE NOCASE
);

CREATE TABLE [CurrencyExchangeRate] (
	FromCurrencyCode TEXT COLLATE NOCASE NOT NULL,
	ToCurrencyCode TEXT COLLATE NOCASE NOT NULL,
	ExchangeRate DOUBLE,
	PRIMARY KEY (FromCurrencyCode, ToCurrencyCode)
);

CREATE TABLE [CatalogueLayout] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE
);

CREATE TABLE [CategoryLayout] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE
);

CREATE TABLE [Settings] (
	Id INT NOT NULL PRIMARY KEY,
	CurrencyId INT,
	WeightName TEXT COLLATE NOCASE,
	StockMonitoring BIT NOT NULL DEFAULT 0,
	DefaultItemQuantity4Monitoring INT,
	UseMinOrderValue BIT NOT NULL DEFAULT 0,
	MinOrderValue DOUBLE,
	DefaultRegionId INT,
	DefaultPaymentProviderId INT,
	ShopOwnerEmail TEXT COLLATE NOCASE,
	FeedbackEmail TEXT COLLATE NOCASE,
	ShippingTaxCalcTypeId INT,
	CatalogueLayoutId INT,
	CategoryLayoutId INT,
	RowsPerPageCategory INT,
	RowsPerPageShop INT,
	RowsPerPageBrand INT,
	LastOrderDownloadDate TEXT COLLATE NOCASE,
	CartClassName TEXT COLLATE NOCASE
);

-- Orders downloaded from the shop

CREATE TABLE [Order] (
	Id INT NOT NULL PRIMARY KEY,
	ServerId INT,
	TransactionId TEXT COLLATE NOCASE,
	PlacedDate DATETIME,
	OrderState TEXT COLLATE NOCASE,
	Notes TEXT COLLATE NOCASE,
	PaymentMethodId INT,
	SspId INT,
	ShippingMethodId INT,
	PaymentTransaction TEXT COLLATE NOCASE,
	ShippingAddressLine1 TEXT COLLATE NOCASE,
	ShippingAddressLine2 TEXT COLLATE NOCASE,
	ShippingTown TEXT COLLATE NOCASE,
	ShippingCounty TEXT COLLATE NOCASE,
	ShippingCountry TEXT COLLATE NOCASE,
	ShippingPostCode TEXT COLLATE NOCASE,
	Error TEXT COLLATE NOCASE,
	IsNew BIT NOT NULL DEFAULT 0,
	IsDownload BIT NOT NULL DEFAULT 0,
	GrandTotal DOUBLE,
	CustomerName TEXT COLLATE NOCASE,
	IsArchived BIT NOT NULL DEFAULT 0
);

CREATE TABLE [Customer] (
	Id INT NOT NULL PRIMARY KEY,
	OrderId INT REFERENCES [Order] (Id) ON DELETE CASCADE,
	FullName TEXT COLLATE NOCASE,
	FirstName TEXT COLLATE NOCASE,
	LastName TEXT COLLATE NOCASE,
	CompanyName TEXT COLLATE NOCASE,
	AgreedFlag BIT NOT NULL DEFAULT 0,
	AddressLine1 TEXT COLLATE NOCASE,
	AddressLine2 TEXT COLLATE NOCASE,
	Town TEXT COLLATE NOCASE,
	County TEXT COLLATE NOCASE,
	Country TEXT COLLATE NOCASE,
	PostCode TEXT COLLATE NOCASE,
	Phone TEXT COLLATE NOCASE,
	Fax TEXT COLLATE NOCASE,
	EMail TEXT COLLATE NOCASE,
	Notes TEXT COLLATE NOCASE
);

CREATE TABLE [OrderProduct] (
	Id INT NOT NULL PRIMARY KEY,
	OrderId INT REFERENCES [Order] (Id) ON DELETE CASCADE,
	ProductId INT,
	Quantity INT,
	StockItemId TEXT COLLATE NOCASE,
	Name TEXT COLLATE NOCASE,
	Price DOUBLE,
	PriceWithTax DOUBLE,
	ProductCategory TEXT COLLATE NOCASE
);

CREATE TABLE [OrderProductOption] (
	Id INT NOT NULL PRIMARY KEY,
	OrderProductId INT REFERENCES [OrderProduct] (Id) ON DELETE CASCADE,
	Name TEXT COLLATE NOCASE,
	OptionValue TEXT COLLATE NOCASE,
	Price DOUBLE
);

CREATE TABLE [OrderTotalType] (
	Id INT NOT NULL PRIMARY KEY,
	Name TEXT COLLATE NOCASE
);

CREATE TABLE [OrderTotal] (
	Id INT NOT NULL PRIMARY KEY,
	TotalTypeId INT,
	OrderId INT REFERENCES [Order] (Id) ON DELETE CASCADE,
	TotalValue DOUBLE,
	TaxTotalName TEXT COLLATE NOCASE
);

CREATE TABLE [PurchasedStatistics] (
	Id INT NOT NULL PRIMARY KEY,
	ProductId INT,
	ProductCount INT,
	Subtotal DOUBLE,
	Category TEXT COLLATE NOCASE,
	Name TEXT COLLATE NOCASE,
	StockItemId TEXT COLLATE NOCASE
);

CREATE TABLE [ProductInOrder] (
	Id INT NOT NULL PRIMARY KEY,
	OrderId INT REFERENCES [Order] (Id) ON DELETE CASCADE,
	StockItemId TEXT COLLATE NOCASE,
	Name TEXT COLLATE NOCASE,
	Quantity INT,
	Price DOUBLE
);

CREATE TABLE [LastOrderDownload] (
	Id INT NOT NULL PRIMARY KEY,
	LasdDownloaded DATETIME
);

-- Rows the program reads by Id

-- Category 0 holds the special offers and is not shown.
INSERT INTO [Category] (Id, Name, ParentId, Description, ThumbnailImageId, ListPosition) VALUES (0, 'Special Offers', NULL, NULL, NULL, 0);

INSERT INTO [MeasureUnit] (Id, Name) VALUES (1, 'Item');

-- Ids as in ProductSellingTypeEnum and ProductComponentPriceRuleEnum.
INSERT INTO [ProductSellingType] (Id, Name) VALUES (0, 'Normal Product');
INSERT INTO [ProductSellingType] (Id, Name) VALUES (1, 'Featured Product');
INSERT INTO [ProductSellingType] (Id, Name) VALUES (2, 'Buy X Get Y Free');
INSERT INTO [ProductSellingType] (Id, Name) VALUES (3, 'Buy X For The Price Of Y');
INSERT INTO [ProductSellingType] (Id, Name) VALUES (4, 'Buy X And Get Discount');

INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (0, 'Normal Component');
INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (1, 'Buy This Product To Get Discount');
INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (2, 'Discount Percentage');
INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (3, 'Discount Flat Value');
INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (4, 'Discount Fixed Price');
INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (5, 'Buy This Product To Get Free');
INSERT INTO [ProductComponentPriceRule] (Id, Name) VALUES (6, 'Free Product');

-- Catalogue.SpecialOffersProductsListId and FeaturedProductListId.
INSERT INTO [ProductList] (Id, Description, Enabled) VALUES (1, 'Special Offers', 1);
INSERT INTO [ProductList] (Id, Description, Enabled) VALUES (2, 'Featured Products', 1);

-- Shipping.BaseCostShippingTypeId, OrderWeightShippingTypeId, OrderValueShippingTypeId.
INSERT INTO [ShippingType] (Id, Name) VALUES (1, 'Base Cost');
INSERT INTO [ShippingType] (Id, Name) VALUES (2, 'Order Weight');
INSERT INTO [ShippingType] (Id, Name) VALUES (3, 'Order Value');

INSERT INTO [ShippingTaxCalculationType] (Id, Code, Name) VALUES (1, 'NoTax', 'Do not apply tax to delivery charges');
INSERT INTO [ShippingTaxCalculationType] (Id, Code, Name) VALUES (2, 'Tax', 'Apply tax to delivery charges');

INSERT INTO [Region] (Id, Name, Strict) VALUES (1, 'Rest of the World', 0);

-- Delivery charges of a new shop; the new-website wizard keeps 1-2 when selling to all the world,
-- 1-4 world over excluding Canada, 1-6 in the United Kingdom and all of them in the United States.
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (1, 'Standard delivery', 1, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (2, 'Standard delivery by order weight', 2, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (3, 'Express delivery', 1, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (4, 'Express delivery by order weight', 2, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (5, 'Next day delivery', 1, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (6, 'Next day delivery by order weight', 2, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (7, 'Saturday delivery', 1, 0, 0, 0);
INSERT INTO [Shipping] (Id, Name, ShippingTypeId, FreeOverAmountPrice, BaseCost, PerItemCost) VALUES (8, 'Saturday delivery by order weight', 2, 0, 0, 0);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (1, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (2, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (3, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (4, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (5, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (6, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (7, 1);
INSERT INTO [ShippingRegion] (ShippingId, RegionId) VALUES (8, 1);

-- One row per SSP*Entity class; the configuration is filled in by the provider's editor.
INSERT INTO [SecureServiceProvider] (Id, Name, URL, SupportClassName, Configuration) VALUES (1, 'PayPal', 'www.paypal.com', 'ZalmeLin.ProductManagement.SSPPayPalEntity', NULL);
INSERT INTO [SecureServiceProvider] (Id, Name, URL, SupportClassName, Configuration) VALUES (2, 'WorldPay', 'www.worldpay.com', 'ZalmeLin.ProductManagement.SSPWorldPayEntity', NULL);
INSERT INTO [SecureServiceProvider] (Id, Name, URL, SupportClassName, Configuration) VALUES (3, 'SECPay', 'www.secpay.com', 'ZalmeLin.ProductManagement.SSPSecPayEntity', NULL);
INSERT INTO [SecureServiceProvider] (Id, Name, URL, SupportClassName, Configuration) VALUES (4, 'Protx', 'www.protx.com', 'ZalmeLin.ProductManagement.SSPProtxEntity', NULL);

-- OrderCatalogue.PayByCreditCardOnlineId is 0, PaymentMethod's pay-by-fax Id is 3.
INSERT INTO [PaymentMethod] (Id, Name, Description, Strict, SspId, Online, Allowed) VALUES (0, 'Pay by credit/debit card online', NULL, 0, 1, 1, 0);
INSERT INTO [PaymentMethod] (Id, Name, Description, Strict, SspId, Online, Allowed) VALUES (1, 'Pay by credit card over the phone', NULL, 0, NULL, 0, 0);
INSERT INTO [PaymentMethod] (Id, Name, Description, Strict, SspId, Online, Allowed) VALUES (2, 'Pay by cheque or postal order', NULL, 0, NULL, 0, 0);
INSERT INTO [PaymentMethod] (Id, Name, Description, Strict, SspId, Online, Allowed) VALUES (3, 'Pay by fax', NULL, 0, NULL, 0, 0);

-- OrderCatalogue.OrderShippingTotalId, GrandTotalId, OrderTaxTotalId, OrderSubTotalId.
INSERT INTO [OrderTotalType] (Id, Name) VALUES (2, 'Shipping');
INSERT INTO [OrderTotalType] (Id, Name) VALUES (3, 'Grand Total');
INSERT INTO [OrderTotalType] (Id, Name) VALUES (4, 'Tax');
INSERT INTO [OrderTotalType] (Id, Name) VALUES (5, 'Sub Total');

INSERT INTO [CatalogueLayout] (Id, Name) VALUES (1, 'List');
INSERT INTO [CatalogueLayout] (Id, Name) VALUES (2, 'Table');
INSERT INTO [CategoryLayout] (Id, Name) VALUES (1, 'List');
INSERT INTO [CategoryLayout] (Id, Name) VALUES (2, 'Table');

-- Currency.UnitedKingdomPoundsId is 92.
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (92, 'United Kingdom Pounds', 'GBP', '£', '£ 1,000.00', ',', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (1, 'Australia Dollars', 'AUD', '$', NULL, ',', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (2, 'Canada Dollars', 'CAD', '$', NULL, ',', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (3, 'Denmark Kroner', 'DKK', 'kr', NULL, '.', ',');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (4, 'Euro', 'EUR', '€', NULL, '.', ',');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (5, 'Japan Yen', 'JPY', '¥', NULL, ',', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (6, 'New Zealand Dollars', 'NZD', '$', NULL, ',', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (7, 'Norway Kroner', 'NOK', 'kr', NULL, ' ', ',');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (8, 'South Africa Rand', 'ZAR', 'R', NULL, ' ', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (9, 'Sweden Kronor', 'SEK', 'kr', NULL, ' ', ',');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (10, 'Switzerland Francs', 'CHF', 'CHF', NULL, '''', '.');
INSERT INTO [Currency] (Id, Name, ShortName, Symbol, DisplayFormat, GroupingSeparator, DecimalSeparator) VALUES (11, 'United States Dollars', 'USD', '$', NULL, ',', '.');

-- Row 1 is the shop's settings (Catalogue.GetSettings). An order download date before 2006
-- shows as never downloaded.
INSERT INTO [Settings] (Id, CurrencyId, WeightName, StockMonitoring, DefaultItemQuantity4Monitoring, UseMinOrderValue, MinOrderValue, DefaultRegionId, DefaultPaymentProviderId, ShopOwnerEmail, FeedbackEmail, ShippingTaxCalcTypeId, CatalogueLayoutId, CategoryLayoutId, RowsPerPageCategory, RowsPerPageShop, RowsPerPageBrand, LastOrderDownloadDate, CartClassName)
	VALUES (1, 92, 'kg', 0, 0, 0, 0, 1, 1, NULL, NULL, 1, 1, 1, 10, 10, 10, '2000-01-01 00:00:00', 'uk.co.zaltatia.hermes.shop.cart.ShoppingCart');

-- Countries: ISO 3166 numeric code as Id, alpha-2 code as Code.
INSERT INTO [Country] (Id, Name, Code) VALUES (4, 'Afghanistan', 'AF');
INSERT INTO [Country] (Id, Name, Code) VALUES (8, 'Albania', 'AL');
INSERT INTO [Country] (Id, Name, Code) VALUES (10, 'Antarctica', 'AQ');
INSERT INTO [Country] (Id, Name, Code) VALUES (12, 'Algeria', 'DZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (16, 'American Samoa', 'AS');
INSERT INTO [Country] (Id, Name, Code) VALUES (20, 'Andorra', 'AD');
INSERT INTO [Country] (Id, Name, Code) VALUES (24, 'Angola', 'AO');
INSERT INTO [Country] (Id, Name, Code) VALUES (28, 'Antigua and Barbuda', 'AG');
INSERT INTO [Country] (Id, Name, Code) VALUES (31, 'Azerbaijan', 'AZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (32, 'Argentina', 'AR');
INSERT INTO [Country] (Id, Name, Code) VALUES (36, 'Australia', 'AU');
INSERT INTO [Country] (Id, Name, Code) VALUES (40, 'Austria', 'AT');
INSERT INTO [Country] (Id, Name, Code) VALUES (44, 'Bahamas', 'BS');
INSERT INTO [Country] (Id, Name, Code) VALUES (48, 'Bahrain', 'BH');
INSERT INTO [Country] (Id, Name, Code) VALUES (50, 'Bangladesh', 'BD');
INSERT INTO [Country] (Id, Name, Code) VALUES (51, 'Armenia', 'AM');
INSERT INTO [Country] (Id, Name, Code) VALUES (52, 'Barbados', 'BB');
INSERT INTO [Country] (Id, Name, Code) VALUES (56, 'Belgium', 'BE');
INSERT INTO [Country] (Id, Name, Code) VALUES (60, 'Bermuda', 'BM');
INSERT INTO [Country] (Id, Name, Code) VALUES (64, 'Bhutan', 'BT');
INSERT INTO [Country] (Id, Name, Code) VALUES (68, 'Bolivia', 'BO');
INSERT INTO [Country] (Id, Name, Code) VALUES (70, 'Bosnia and Herzegovina', 'BA');
INSERT INTO [Country] (Id, Name, Code) VALUES (72, 'Botswana', 'BW');
INSERT INTO [Country] (Id, Name, Code) VALUES (74, 'Bouvet Island', 'BV');
INSERT INTO [Country] (Id, Name, Code) VALUES (76, 'Brazil', 'BR');
INSERT INTO [Country] (Id, Name, Code) VALUES (84, 'Belize', 'BZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (86, 'British Indian Ocean Territory', 'IO');
INSERT INTO [Country] (Id, Name, Code) VALUES (90, 'Solomon Islands', 'SB');
INSERT INTO [Country] (Id, Name, Code) VALUES (92, 'Virgin Islands, British', 'VG');
INSERT INTO [Country] (Id, Name, Code) VALUES (96, 'Brunei Darussalam', 'BN');
INSERT INTO [Country] (Id, Name, Code) VALUES (100, 'Bulgaria', 'BG');
INSERT INTO [Country] (Id, Name, Code) VALUES (104, 'Myanmar', 'MM');
INSERT INTO [Country] (Id, Name, Code) VALUES (108, 'Burundi', 'BI');
INSERT INTO [Country] (Id, Name, Code) VALUES (112, 'Belarus', 'BY');
INSERT INTO [Country] (Id, Name, Code) VALUES (116, 'Cambodia', 'KH');
INSERT INTO [Country] (Id, Name, Code) VALUES (120, 'Cameroon', 'CM');
INSERT INTO [Country] (Id, Name, Code) VALUES (124, 'Canada', 'CA');
INSERT INTO [Country] (Id, Name, Code) VALUES (132, 'Cabo Verde', 'CV');
INSERT INTO [Country] (Id, Name, Code) VALUES (136, 'Cayman Islands', 'KY');
INSERT INTO [Country] (Id, Name, Code) VALUES (140, 'Central African Republic', 'CF');
INSERT INTO [Country] (Id, Name, Code) VALUES (144, 'Sri Lanka', 'LK');
INSERT INTO [Country] (Id, Name, Code) VALUES (148, 'Chad', 'TD');
INSERT INTO [Country] (Id, Name, Code) VALUES (152, 'Chile', 'CL');
INSERT INTO [Country] (Id, Name, Code) VALUES (156, 'China', 'CN');
INSERT INTO [Country] (Id, Name, Code) VALUES (158, 'Taiwan', 'TW');
INSERT INTO [Country] (Id, Name, Code) VALUES (162, 'Christmas Island', 'CX');
INSERT INTO [Country] (Id, Name, Code) VALUES (166, 'Cocos (Keeling) Islands', 'CC');
INSERT INTO [Country] (Id, Name, Code) VALUES (170, 'Colombia', 'CO');
INSERT INTO [Country] (Id, Name, Code) VALUES (174, 'Comoros', 'KM');
INSERT INTO [Country] (Id, Name, Code) VALUES (175, 'Mayotte', 'YT');
INSERT INTO [Country] (Id, Name, Code) VALUES (178, 'Congo', 'CG');
INSERT INTO [Country] (Id, Name, Code) VALUES (180, 'Congo, The Democratic Republic of the', 'CD');
INSERT INTO [Country] (Id, Name, Code) VALUES (184, 'Cook Islands', 'CK');
INSERT INTO [Country] (Id, Name, Code) VALUES (188, 'Costa Rica', 'CR');
INSERT INTO [Country] (Id, Name, Code) VALUES (191, 'Croatia', 'HR');
INSERT INTO [Country] (Id, Name, Code) VALUES (192, 'Cuba', 'CU');
INSERT INTO [Country] (Id, Name, Code) VALUES (196, 'Cyprus', 'CY');
INSERT INTO [Country] (Id, Name, Code) VALUES (203, 'Czechia', 'CZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (204, 'Benin', 'BJ');
INSERT INTO [Country] (Id, Name, Code) VALUES (208, 'Denmark', 'DK');
INSERT INTO [Country] (Id, Name, Code) VALUES (212, 'Dominica', 'DM');
INSERT INTO [Country] (Id, Name, Code) VALUES (214, 'Dominican Republic', 'DO');
INSERT INTO [Country] (Id, Name, Code) VALUES (218, 'Ecuador', 'EC');
INSERT INTO [Country] (Id, Name, Code) VALUES (222, 'El Salvador', 'SV');
INSERT INTO [Country] (Id, Name, Code) VALUES (226, 'Equatorial Guinea', 'GQ');
INSERT INTO [Country] (Id, Name, Code) VALUES (231, 'Ethiopia', 'ET');
INSERT INTO [Country] (Id, Name, Code) VALUES (232, 'Eritrea', 'ER');
INSERT INTO [Country] (Id, Name, Code) VALUES (233, 'Estonia', 'EE');
INSERT INTO [Country] (Id, Name, Code) VALUES (234, 'Faroe Islands', 'FO');
INSERT INTO [Country] (Id, Name, Code) VALUES (238, 'Falkland Islands (Malvinas)', 'FK');
INSERT INTO [Country] (Id, Name, Code) VALUES (239, 'South Georgia and the South Sandwich Islands', 'GS');
INSERT INTO [Country] (Id, Name, Code) VALUES (242, 'Fiji', 'FJ');
INSERT INTO [Country] (Id, Name, Code) VALUES (246, 'Finland', 'FI');
INSERT INTO [Country] (Id, Name, Code) VALUES (248, 'Åland Islands', 'AX');
INSERT INTO [Country] (Id, Name, Code) VALUES (250, 'France', 'FR');
INSERT INTO [Country] (Id, Name, Code) VALUES (254, 'French Guiana', 'GF');
INSERT INTO [Country] (Id, Name, Code) VALUES (258, 'French Polynesia', 'PF');
INSERT INTO [Country] (Id, Name, Code) VALUES (260, 'French Southern Territories', 'TF');
INSERT INTO [Country] (Id, Name, Code) VALUES (262, 'Djibouti', 'DJ');
INSERT INTO [Country] (Id, Name, Code) VALUES (266, 'Gabon', 'GA');
INSERT INTO [Country] (Id, Name, Code) VALUES (268, 'Georgia', 'GE');
INSERT INTO [Country] (Id, Name, Code) VALUES (270, 'Gambia', 'GM');
INSERT INTO [Country] (Id, Name, Code) VALUES (275, 'Palestine, State of', 'PS');
INSERT INTO [Country] (Id, Name, Code) VALUES (276, 'Germany', 'DE');
INSERT INTO [Country] (Id, Name, Code) VALUES (288, 'Ghana', 'GH');
INSERT INTO [Country] (Id, Name, Code) VALUES (292, 'Gibraltar', 'GI');
INSERT INTO [Country] (Id, Name, Code) VALUES (296, 'Kiribati', 'KI');
INSERT INTO [Country] (Id, Name, Code) VALUES (300, 'Greece', 'GR');
INSERT INTO [Country] (Id, Name, Code) VALUES (304, 'Greenland', 'GL');
INSERT INTO [Country] (Id, Name, Code) VALUES (308, 'Grenada', 'GD');
INSERT INTO [Country] (Id, Name, Code) VALUES (312, 'Guadeloupe', 'GP');
INSERT INTO [Country] (Id, Name, Code) VALUES (316, 'Guam', 'GU');
INSERT INTO [Country] (Id, Name, Code) VALUES (320, 'Guatemala', 'GT');
INSERT INTO [Country] (Id, Name, Code) VALUES (324, 'Guinea', 'GN');
INSERT INTO [Country] (Id, Name, Code) VALUES (328, 'Guyana', 'GY');
INSERT INTO [Country] (Id, Name, Code) VALUES (332, 'Haiti', 'HT');
INSERT INTO [Country] (Id, Name, Code) VALUES (334, 'Heard Island and McDonald Islands', 'HM');
INSERT INTO [Country] (Id, Name, Code) VALUES (336, 'Holy See (Vatican City State)', 'VA');
INSERT INTO [Country] (Id, Name, Code) VALUES (340, 'Honduras', 'HN');
INSERT INTO [Country] (Id, Name, Code) VALUES (344, 'Hong Kong', 'HK');
INSERT INTO [Country] (Id, Name, Code) VALUES (348, 'Hungary', 'HU');
INSERT INTO [Country] (Id, Name, Code) VALUES (352, 'Iceland', 'IS');
INSERT INTO [Country] (Id, Name, Code) VALUES (356, 'India', 'IN');
INSERT INTO [Country] (Id, Name, Code) VALUES (360, 'Indonesia', 'ID');
INSERT INTO [Country] (Id, Name, Code) VALUES (364, 'Iran', 'IR');
INSERT INTO [Country] (Id, Name, Code) VALUES (368, 'Iraq', 'IQ');
INSERT INTO [Country] (Id, Name, Code) VALUES (372, 'Ireland', 'IE');
INSERT INTO [Country] (Id, Name, Code) VALUES (376, 'Israel', 'IL');
INSERT INTO [Country] (Id, Name, Code) VALUES (380, 'Italy', 'IT');
INSERT INTO [Country] (Id, Name, Code) VALUES (384, 'Côte d''Ivoire', 'CI');
INSERT INTO [Country] (Id, Name, Code) VALUES (388, 'Jamaica', 'JM');
INSERT INTO [Country] (Id, Name, Code) VALUES (392, 'Japan', 'JP');
INSERT INTO [Country] (Id, Name, Code) VALUES (398, 'Kazakhstan', 'KZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (400, 'Jordan', 'JO');
INSERT INTO [Country] (Id, Name, Code) VALUES (404, 'Kenya', 'KE');
INSERT INTO [Country] (Id, Name, Code) VALUES (408, 'North Korea', 'KP');
INSERT INTO [Country] (Id, Name, Code) VALUES (410, 'South Korea', 'KR');
INSERT INTO [Country] (Id, Name, Code) VALUES (414, 'Kuwait', 'KW');
INSERT INTO [Country] (Id, Name, Code) VALUES (417, 'Kyrgyzstan', 'KG');
INSERT INTO [Country] (Id, Name, Code) VALUES (418, 'Laos', 'LA');
INSERT INTO [Country] (Id, Name, Code) VALUES (422, 'Lebanon', 'LB');
INSERT INTO [Country] (Id, Name, Code) VALUES (426, 'Lesotho', 'LS');
INSERT INTO [Country] (Id, Name, Code) VALUES (428, 'Latvia', 'LV');
INSERT INTO [Country] (Id, Name, Code) VALUES (430, 'Liberia', 'LR');
INSERT INTO [Country] (Id, Name, Code) VALUES (434, 'Libya', 'LY');
INSERT INTO [Country] (Id, Name, Code) VALUES (438, 'Liechtenstein', 'LI');
INSERT INTO [Country] (Id, Name, Code) VALUES (440, 'Lithuania', 'LT');
INSERT INTO [Country] (Id, Name, Code) VALUES (442, 'Luxembourg', 'LU');
INSERT INTO [Country] (Id, Name, Code) VALUES (446, 'Macao', 'MO');
INSERT INTO [Country] (Id, Name, Code) VALUES (450, 'Madagascar', 'MG');
INSERT INTO [Country] (Id, Name, Code) VALUES (454, 'Malawi', 'MW');
INSERT INTO [Country] (Id, Name, Code) VALUES (458, 'Malaysia', 'MY');
INSERT INTO [Country] (Id, Name, Code) VALUES (462, 'Maldives', 'MV');
INSERT INTO [Country] (Id, Name, Code) VALUES (466, 'Mali', 'ML');
INSERT INTO [Country] (Id, Name, Code) VALUES (470, 'Malta', 'MT');
INSERT INTO [Country] (Id, Name, Code) VALUES (474, 'Martinique', 'MQ');
INSERT INTO [Country] (Id, Name, Code) VALUES (478, 'Mauritania', 'MR');
INSERT INTO [Country] (Id, Name, Code) VALUES (480, 'Mauritius', 'MU');
INSERT INTO [Country] (Id, Name, Code) VALUES (484, 'Mexico', 'MX');
INSERT INTO [Country] (Id, Name, Code) VALUES (492, 'Monaco', 'MC');
INSERT INTO [Country] (Id, Name, Code) VALUES (496, 'Mongolia', 'MN');
INSERT INTO [Country] (Id, Name, Code) VALUES (498, 'Moldova', 'MD');
INSERT INTO [Country] (Id, Name, Code) VALUES (499, 'Montenegro', 'ME');
INSERT INTO [Country] (Id, Name, Code) VALUES (500, 'Montserrat', 'MS');
INSERT INTO [Country] (Id, Name, Code) VALUES (504, 'Morocco', 'MA');
INSERT INTO [Country] (Id, Name, Code) VALUES (508, 'Mozambique', 'MZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (512, 'Oman', 'OM');
INSERT INTO [Country] (Id, Name, Code) VALUES (516, 'Namibia', 'NA');
INSERT INTO [Country] (Id, Name, Code) VALUES (520, 'Nauru', 'NR');
INSERT INTO [Country] (Id, Name, Code) VALUES (524, 'Nepal', 'NP');
INSERT INTO [Country] (Id, Name, Code) VALUES (528, 'Netherlands', 'NL');
INSERT INTO [Country] (Id, Name, Code) VALUES (531, 'Curaçao', 'CW');
INSERT INTO [Country] (Id, Name, Code) VALUES (533, 'Aruba', 'AW');
INSERT INTO [Country] (Id, Name, Code) VALUES (534, 'Sint Maarten (Dutch part)', 'SX');
INSERT INTO [Country] (Id, Name, Code) VALUES (535, 'Bonaire, Sint Eustatius and Saba', 'BQ');
INSERT INTO [Country] (Id, Name, Code) VALUES (540, 'New Caledonia', 'NC');
INSERT INTO [Country] (Id, Name, Code) VALUES (548, 'Vanuatu', 'VU');
INSERT INTO [Country] (Id, Name, Code) VALUES (554, 'New Zealand', 'NZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (558, 'Nicaragua', 'NI');
INSERT INTO [Country] (Id, Name, Code) VALUES (562, 'Niger', 'NE');
INSERT INTO [Country] (Id, Name, Code) VALUES (566, 'Nigeria', 'NG');
INSERT INTO [Country] (Id, Name, Code) VALUES (570, 'Niue', 'NU');
INSERT INTO [Country] (Id, Name, Code) VALUES (574, 'Norfolk Island', 'NF');
INSERT INTO [Country] (Id, Name, Code) VALUES (578, 'Norway', 'NO');
INSERT INTO [Country] (Id, Name, Code) VALUES (580, 'Northern Mariana Islands', 'MP');
INSERT INTO [Country] (Id, Name, Code) VALUES (581, 'United States Minor Outlying Islands', 'UM');
INSERT INTO [Country] (Id, Name, Code) VALUES (583, 'Micronesia, Federated States of', 'FM');
INSERT INTO [Country] (Id, Name, Code) VALUES (584, 'Marshall Islands', 'MH');
INSERT INTO [Country] (Id, Name, Code) VALUES (585, 'Palau', 'PW');
INSERT INTO [Country] (Id, Name, Code) VALUES (586, 'Pakistan', 'PK');
INSERT INTO [Country] (Id, Name, Code) VALUES (591, 'Panama', 'PA');
INSERT INTO [Country] (Id, Name, Code) VALUES (598, 'Papua New Guinea', 'PG');
INSERT INTO [Country] (Id, Name, Code) VALUES (600, 'Paraguay', 'PY');
INSERT INTO [Country] (Id, Name, Code) VALUES (604, 'Peru', 'PE');
INSERT INTO [Country] (Id, Name, Code) VALUES (608, 'Philippines', 'PH');
INSERT INTO [Country] (Id, Name, Code) VALUES (612, 'Pitcairn', 'PN');
INSERT INTO [Country] (Id, Name, Code) VALUES (616, 'Poland', 'PL');
INSERT INTO [Country] (Id, Name, Code) VALUES (620, 'Portugal', 'PT');
INSERT INTO [Country] (Id, Name, Code) VALUES (624, 'Guinea-Bissau', 'GW');
INSERT INTO [Country] (Id, Name, Code) VALUES (626, 'Timor-Leste', 'TL');
INSERT INTO [Country] (Id, Name, Code) VALUES (630, 'Puerto Rico', 'PR');
INSERT INTO [Country] (Id, Name, Code) VALUES (634, 'Qatar', 'QA');
INSERT INTO [Country] (Id, Name, Code) VALUES (638, 'Réunion', 'RE');
INSERT INTO [Country] (Id, Name, Code) VALUES (642, 'Romania', 'RO');
INSERT INTO [Country] (Id, Name, Code) VALUES (643, 'Russian Federation', 'RU');
INSERT INTO [Country] (Id, Name, Code) VALUES (646, 'Rwanda', 'RW');
INSERT INTO [Country] (Id, Name, Code) VALUES (652, 'Saint Barthélemy', 'BL');
INSERT INTO [Country] (Id, Name, Code) VALUES (654, 'Saint Helena, Ascension and Tristan da Cunha', 'SH');
INSERT INTO [Country] (Id, Name, Code) VALUES (659, 'Saint Kitts and Nevis', 'KN');
INSERT INTO [Country] (Id, Name, Code) VALUES (660, 'Anguilla', 'AI');
INSERT INTO [Country] (Id, Name, Code) VALUES (662, 'Saint Lucia', 'LC');
INSERT INTO [Country] (Id, Name, Code) VALUES (663, 'Saint Martin (French part)', 'MF');
INSERT INTO [Country] (Id, Name, Code) VALUES (666, 'Saint Pierre and Miquelon', 'PM');
INSERT INTO [Country] (Id, Name, Code) VALUES (670, 'Saint Vincent and the Grenadines', 'VC');
INSERT INTO [Country] (Id, Name, Code) VALUES (674, 'San Marino', 'SM');
INSERT INTO [Country] (Id, Name, Code) VALUES (678, 'Sao Tome and Principe', 'ST');
INSERT INTO [Country] (Id, Name, Code) VALUES (682, 'Saudi Arabia', 'SA');
INSERT INTO [Country] (Id, Name, Code) VALUES (686, 'Senegal', 'SN');
INSERT INTO [Country] (Id, Name, Code) VALUES (688, 'Serbia', 'RS');
INSERT INTO [Country] (Id, Name, Code) VALUES (690, 'Seychelles', 'SC');
INSERT INTO [Country] (Id, Name, Code) VALUES (694, 'Sierra Leone', 'SL');
INSERT INTO [Country] (Id, Name, Code) VALUES (702, 'Singapore', 'SG');
INSERT INTO [Country] (Id, Name, Code) VALUES (703, 'Slovakia', 'SK');
INSERT INTO [Country] (Id, Name, Code) VALUES (704, 'Vietnam', 'VN');
INSERT INTO [Country] (Id, Name, Code) VALUES (705, 'Slovenia', 'SI');
INSERT INTO [Country] (Id, Name, Code) VALUES (706, 'Somalia', 'SO');
INSERT INTO [Country] (Id, Name, Code) VALUES (710, 'South Africa', 'ZA');
INSERT INTO [Country] (Id, Name, Code) VALUES (716, 'Zimbabwe', 'ZW');
INSERT INTO [Country] (Id, Name, Code) VALUES (724, 'Spain', 'ES');
INSERT INTO [Country] (Id, Name, Code) VALUES (728, 'South Sudan', 'SS');
INSERT INTO [Country] (Id, Name, Code) VALUES (729, 'Sudan', 'SD');
INSERT INTO [Country] (Id, Name, Code) VALUES (732, 'Western Sahara', 'EH');
INSERT INTO [Country] (Id, Name, Code) VALUES (740, 'Suriname', 'SR');
INSERT INTO [Country] (Id, Name, Code) VALUES (744, 'Svalbard and Jan Mayen', 'SJ');
INSERT INTO [Country] (Id, Name, Code) VALUES (748, 'Eswatini', 'SZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (752, 'Sweden', 'SE');
INSERT INTO [Country] (Id, Name, Code) VALUES (756, 'Switzerland', 'CH');
INSERT INTO [Country] (Id, Name, Code) VALUES (760, 'Syria', 'SY');
INSERT INTO [Country] (Id, Name, Code) VALUES (762, 'Tajikistan', 'TJ');
INSERT INTO [Country] (Id, Name, Code) VALUES (764, 'Thailand', 'TH');
INSERT INTO [Country] (Id, Name, Code) VALUES (768, 'Togo', 'TG');
INSERT INTO [Country] (Id, Name, Code) VALUES (772, 'Tokelau', 'TK');
INSERT INTO [Country] (Id, Name, Code) VALUES (776, 'Tonga', 'TO');
INSERT INTO [Country] (Id, Name, Code) VALUES (780, 'Trinidad and Tobago', 'TT');
INSERT INTO [Country] (Id, Name, Code) VALUES (784, 'United Arab Emirates', 'AE');
INSERT INTO [Country] (Id, Name, Code) VALUES (788, 'Tunisia', 'TN');
INSERT INTO [Country] (Id, Name, Code) VALUES (792, 'Türkiye', 'TR');
INSERT INTO [Country] (Id, Name, Code) VALUES (795, 'Turkmenistan', 'TM');
INSERT INTO [Country] (Id, Name, Code) VALUES (796, 'Turks and Caicos Islands', 'TC');
INSERT INTO [Country] (Id, Name, Code) VALUES (798, 'Tuvalu', 'TV');
INSERT INTO [Country] (Id, Name, Code) VALUES (800, 'Uganda', 'UG');
INSERT INTO [Country] (Id, Name, Code) VALUES (804, 'Ukraine', 'UA');
INSERT INTO [Country] (Id, Name, Code) VALUES (807, 'North Macedonia', 'MK');
INSERT INTO [Country] (Id, Name, Code) VALUES (818, 'Egypt', 'EG');
INSERT INTO [Country] (Id, Name, Code) VALUES (826, 'United Kingdom', 'GB');
INSERT INTO [Country] (Id, Name, Code) VALUES (831, 'Guernsey', 'GG');
INSERT INTO [Country] (Id, Name, Code) VALUES (832, 'Jersey', 'JE');
INSERT INTO [Country] (Id, Name, Code) VALUES (833, 'Isle of Man', 'IM');
INSERT INTO [Country] (Id, Name, Code) VALUES (834, 'Tanzania', 'TZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (840, 'United States', 'US');
INSERT INTO [Country] (Id, Name, Code) VALUES (850, 'Virgin Islands, U.S.', 'VI');
INSERT INTO [Country] (Id, Name, Code) VALUES (854, 'Burkina Faso', 'BF');
INSERT INTO [Country] (Id, Name, Code) VALUES (858, 'Uruguay', 'UY');
INSERT INTO [Country] (Id, Name, Code) VALUES (860, 'Uzbekistan', 'UZ');
INSERT INTO [Country] (Id, Name, Code) VALUES (862, 'Venezuela', 'VE');
INSERT INTO [Country] (Id, Name, Code) VALUES (876, 'Wallis and Futuna', 'WF');
INSERT INTO [Country] (Id, Name, Code) VALUES (882, 'Samoa', 'WS');
INSERT INTO [Country] (Id, Name, Code) VALUES (887, 'Yemen', 'YE');
INSERT INTO [Country] (Id, Name, Code) VALUES (894, 'Zambia', 'ZM');
