/*
 * Builds a catalogue database file from the repository's schema script and works on it through the
 * framework's DB layer: rows are created, stored with Write and read back through DBReader
 * queries. The row classes map their properties onto the Category, Product and Order tables and
 * name Id as their key. They reach the test's connection through static Connection fields, which
 * the constructor sets for each test instance. Insert only asks that connection for default
 * values, and Write then stores the row. The tests cover a typed round trip, a category that may
 * not be deleted while products use it, and the order filters, sort, TOP and count queries in Jet
 * SQL.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DB;

namespace ZalmeLin.Tests.Jet
{
	/// <summary>
	/// The blank product catalogue (AppData/BlankProductCatalogueDataBase/ProductCatalogue.sql) used
	/// through the framework's DB layer on the Jet stand-in, with the Jet SQL the order and product
	/// parts send.
	/// </summary>
	public class BlankCatalogueTests : IDisposable
	{
		#region Rows of the catalogue
		/// <summary>
		/// A category has the shape of the DB layer tests' row, in the catalogue's table.
		/// </summary>
		public class CategoryRow : Framework.Data.DbReaderTests.Item
		{
			/// <summary>
			/// Only the table differs, and the columns and key come from the DB layer tests' row.
			/// </summary>
			protected override string GetDbObject()
			{
				return "Category";
			}
		}

		public class ProductRow : AbstractDbRowEntity
		{
			/// <summary>
			/// The field is static, so every ProductRow shares it, and the constructor sets it for
			/// each test.
			/// </summary>
			public static IConnection Connection;
			private int id;
			private string name;
			private int categoryId;
			private bool showOnWeb;
			private double price;

			public int Id
			{
				get { return id; }
				set { id = value; }
			}

			public string Name
			{
				get { return name; }
				set { name = value; }
			}

			public int CategoryId
			{
				get { return categoryId; }
				set { categoryId = value; }
			}

			public bool ShowOnWeb
			{
				get { return showOnWeb; }
				set { showOnWeb = value; }
			}

			public double Price
			{
				get { return price; }
				set { price = value; }
			}

			public override void Insert()
			{
				// Insert only fills defaults through the static connection, and Write stores the
				// row later.
				InitDefaultValues(Connection);
			}

			public override IList GetPkNames()
			{
				// The key is the base names plus "Id", and the reads pass a single value, the
				// row's Id, as the key parameter.
				IList names = base.GetPkNames();
				names.Add("Id");
				return names;
			}

			protected override string GetDbObject()
			{
				return "Product";
			}
		}

		public class OrderRow : AbstractDbRowEntity
		{
			public static IConnection Connection;
			private int id;
			private int serverId;
			private DateTime placedDate;
			private string orderState;
			private bool isArchived;
			private double grandTotal;

			public int Id
			{
				get { return id; }
				set { id = value; }
			}

			public int ServerId
			{
				get { return serverId; }
				set { serverId = value; }
			}

			public DateTime PlacedDate
			{
				get { return placedDate; }
				set { placedDate = value; }
			}

			public string OrderState
			{
				get { return orderState; }
				set { orderState = value; }
			}

			public bool IsArchived
			{
				get { return isArchived; }
				set { isArchived = value; }
			}

			public double GrandTotal
			{
				get { return grandTotal; }
				set { grandTotal = value; }
			}

			public override void Insert()
			{
				InitDefaultValues(Connection);
			}

			public override IList GetPkNames()
			{
				IList names = base.GetPkNames();
				names.Add("Id");
				return names;
			}

			protected override string GetDbObject()
			{
				return "Order";
			}
		}

		/// <summary>
		/// Orders picked the way the order list picks them: state, archive flag and a date range
		/// as Jet literals.
		/// </summary>
		public class Orders : AbstractDbObjectEntity
		{
			/// <summary>
			/// The condition is appended to the default select query as it is, so it can carry a
			/// WHERE clause, an ORDER BY, or both.
			/// </summary>
			public string Condition = "";

			protected override string RowClassName
			{
				// The base builds one row of this type for each record read, which is why
				// ServerIds can cast every row to OrderRow.
				get { return typeof(OrderRow).AssemblyQualifiedName; }
			}

			protected override string GetDefaultSelectQuery()
			{
				return base.GetDefaultSelectQuery() + Condition;
			}
		}
		#endregion

		/// <summary>
		/// GetTempFileName already creates an empty file, and CreateBlankCatalogue then opens it as
		/// its data source.
		/// </summary>
		private string fileName = Path.GetTempFileName();
		private IConnection connection;

		public BlankCatalogueTests()
		{
			CreateBlankCatalogue(fileName);
			connection = new ConnectionFactory().CreateConnection("ProductCatalogue", DataProviderTypes.JET, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName);
			// CategoryRow declares no Connection of its own, so this sets the static one it
			// inherits from the DB layer tests' row.
			CategoryRow.Connection = connection;
			ProductRow.Connection = connection;
			OrderRow.Connection = connection;
		}

		public void Dispose()
		{
			// The connection is closed before the file is deleted.
			connection.Dispose();
			File.Delete(fileName);
		}

		/// <summary>
		/// Makes the catalogue file from the schema text, as the build does with sqlite3.
		/// </summary>
		internal static void CreateBlankCatalogue(string file)
		{
			// This uses the stub's own OLE DB connection, not the DB layer, and the whole schema
			// script runs as one command.
			using (Stub.Jet.OleDb.OleDbConnection raw = new Stub.Jet.OleDb.OleDbConnection("Data Source=" + file))
			{
				raw.Open();
				Stub.Jet.OleDb.OleDbCommand command = raw.CreateCommand();
				command.CommandText = File.ReadAllText(ZalmeLin.Tests.Integration.LocalServer.FindRepositoryFile("AppData/BlankProductCatalogueDataBase/ProductCatalogue.sql"));
				command.ExecuteNonQuery();
			}
		}

		private void Write(IEntity entity)
		{
			// The query is empty because the reader only carries entity.Write, which does the
			// storing.
			using (DBReader writer = new DBReader(connection, ""))
			{
				entity.Write(writer);
			}
		}

		private OrderRow NewOrder(int serverId, DateTime placed, string state, bool archived)
		{
			OrderRow order = new OrderRow();
			// Insert comes first, so the values set below replace the defaults.
			order.Insert();
			order.ServerId = serverId;
			order.PlacedDate = placed;
			order.OrderState = state;
			order.IsArchived = archived;
			order.GrandTotal = 10.5;
			Write(order);
			return order;
		}

		private ArrayList ServerIds(string condition)
		{
			Orders orders = new Orders();
			orders.Condition = condition;
			using (DBReader reader = new DBReader(connection, orders.DefaultSelectQuery))
			{
				orders.Read(reader);
			}
			ArrayList result = new ArrayList();
			// Server ids are collected in read order, so the query's sort order shows in the
			// result.
			foreach (OrderRow order in orders.Rows)
			{
				result.Add(order.ServerId);
			}
			return result;
		}

		[Fact]
		public void ProductIsWrittenIntoANewCategoryAndReadBackWithItsTypes()
		{
			CategoryRow category = new CategoryRow();
			category.Insert();
			category.Name = "Garden";
			Write(category);
			ProductRow product = new ProductRow();
			product.Insert();
			product.Name = "Rake";
			product.CategoryId = category.Id;
			product.ShowOnWeb = true;
			product.Price = 12.75;
			Write(product);

			ProductRow read = new ProductRow();
			// The read is by key, and the parameter is the Id that the written product holds.
			using (DBReader reader = new DBReader(connection, read.DefaultSelectQuery, new object[] { product.Id }))
			{
				read.Read(reader);
			}
			Assert.NotEqual(0, category.Id);
			Assert.Equal("Rake", read.Name);
			Assert.Equal(category.Id, read.CategoryId);
			Assert.True(read.ShowOnWeb);
			// 12.75 is 51/4, which is exact in binary, so an exact double comparison holds after
			// the round trip.
			Assert.Equal(12.75, read.Price);
		}

		[Fact]
		public void CategoryHoldingProductsIsNotDeleted()
		{
			CategoryRow category = new CategoryRow();
			category.Insert();
			category.Name = "Tools";
			Write(category);
			ProductRow product = new ProductRow();
			product.Insert();
			product.Name = "Hammer";
			product.CategoryId = category.Id;
			Write(product);

			category.Delete();
			// The category still has a product, so writing the deletion throws PlannedException,
			// and the read below finds the row unchanged.
			Assert.Throws<PlannedException>(delegate { Write(category); });

			CategoryRow read = new CategoryRow();
			using (DBReader reader = new DBReader(connection, read.DefaultSelectQuery, new object[] { category.Id }))
			{
				read.Read(reader);
			}
			Assert.Equal("Tools", read.Name);
		}

		[Fact]
		public void OrdersAreFilteredByJetDateLiteralsAndArchiveFlag()
		{
			NewOrder(101, new DateTime(2026, 3, 2, 9, 15, 0), "Completed", false);
			NewOrder(102, new DateTime(2026, 3, 4, 18, 40, 0), "Completed", true);
			NewOrder(103, new DateTime(2026, 3, 9, 12, 0, 0), "Completed", true);
			NewOrder(104, new DateTime(2026, 3, 4, 10, 0, 0), "Pending", true);
			string from = new DateTime(2026, 3, 1).ToString("#MM/dd/yyyy#");
			// The dates become Jet literals such as #03/01/2026#, month first. A bare date stands
			// for midnight, so the range ends at the start of 5 March.
			string to = new DateTime(2026, 3, 5).ToString("#MM/dd/yyyy#");

			// Only 102 is archived, Completed and between 1 and 5 March (4 March, 18:40). 103 is
			// too late, 104 is Pending and 101 is not archived.
			Assert.Equal(new int[] { 102 }, (int[]) ServerIds(" where (IsArchived=True and OrderState='Completed' AND   PlacedDate >= " + from + " AND PlacedDate <= " + to + " )").ToArray(typeof(int)));
			// Only 101 is both unarchived and in one of the three closed states.
			Assert.Equal(new int[] { 101 }, (int[]) ServerIds("WHERE (( IsArchived<>TRUE) AND (OrderState='Completed' OR OrderState='Canceled' OR  OrderState='Returned'  ))").ToArray(typeof(int)));
			// The orders come newest first, and GetRange(0, 1) keeps the top one: 103, placed on 9
			// March.
			Assert.Equal(new int[] { 103 }, (int[]) ServerIds(" ORDER BY PlacedDate DESC").GetRange(0, 1).ToArray(typeof(int)));
		}

		[Fact]
		public void TopRowsAndCountsComeBackAsJetGivesThem()
		{
			NewOrder(201, new DateTime(2026, 1, 1), "Completed", false);
			NewOrder(202, new DateTime(2026, 1, 2), "Completed", false);
			NewOrder(203, new DateTime(2026, 1, 3), "Completed", false);

			Orders orders = new Orders();
			// The whole query is upper-cased so that "SELECT" is found and replaced with a TOP 2
			// select. With SERVERID descending, that returns 203 and then 202.
			using (DBReader reader = new DBReader(connection, orders.DefaultSelectQuery.ToUpper().Replace("SELECT", " SELECT TOP 2 ") + " ORDER BY SERVERID DESC "))
			{
				orders.Read(reader);
				Assert.Equal(2, orders.Rows.Count);
				Assert.Equal(203, ((OrderRow) orders.Rows[0]).ServerId);
			}
			// With Condition empty, the WHERE clause goes straight after the default query, and
			// all three orders are unarchived, so the count is 3.
			using (DBReader reader = new DBReader(connection, orders.DefaultSelectQuery + " WHERE IsArchived=False"))
			{
				Assert.Equal(3, reader.ReadRowsCount());
			}
		}
	}
}
