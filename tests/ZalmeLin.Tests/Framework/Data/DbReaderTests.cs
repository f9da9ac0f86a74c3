/*
 * Tests that entity rows make the round trip through DBReader against a temporary OLE DB database
 * file, which each fixture instance creates and Dispose deletes. The constructor opens the
 * connection, creates the Sequence and Item tables, and stores the connection in Item's static
 * Connection field, which Item.Insert reads. The Write helper fills an item's defaults with Insert
 * and then saves it through a DBReader opened with an empty query. ReadItem loads an item by key
 * through the item's DefaultSelectQuery. The tests cover insert, update, delete, filtered and
 * ordered collection reads, counting, and a delete blocked by a foreign key.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DB;

namespace ZalmeLin.Tests.Framework.Data
{
	/// <summary>
	/// Entities written to and read from a catalogue file through DBReader, on the Jet stand-in.
	/// </summary>
	public class DbReaderTests : IDisposable
	{
		public class Item : AbstractDbRowEntity
		{
			/// <summary>
			/// Shared by every Item; the fixture constructor assigns it, so it must be set before
			/// any item is inserted.
			/// </summary>
			public static IConnection Connection;

			private int id;
			private string name = string.Empty;
			private int listPosition;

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

			public int ListPosition
			{
				get { return listPosition; }
				set { listPosition = value; }
			}

			/// <summary>
			/// Only fills default values from the connection; the row reaches the table later, when
			/// Write is called with a DBReader.
			/// </summary>
			public override void Insert()
			{
				InitDefaultValues(Connection);
			}

			/// <summary>
			/// Adds Id to the base key names; ReadItem passes the id as the single argument of the
			/// default select query.
			/// </summary>
			public override IList GetPkNames()
			{
				IList names = base.GetPkNames();
				names.Add("Id");
				return names;
			}

			/// <summary>
			/// Rows come back ordered by this column, which is why the collection test sees "b"
			/// before "a": insertion order, not name order.
			/// </summary>
			protected override string GetForsedOrderColumnName()
			{
				return "ListPosition";
			}
		}

		public class ItemsExceptName : AbstractDbObjectEntity
		{
			protected override string RowClassName
			{
				get { return typeof(Item).AssemblyQualifiedName; }
			}

			protected override string GetDefaultSelectQuery()
			{
				// The :Name placeholder is bound to the extra argument given to DBReader, which is
				// "skip" in the collection test.
				return base.GetDefaultSelectQuery() + " WHERE Name <> :Name";
			}
		}

		/// <summary>
		/// Keeps the default query; the rows-count test filters through QueryCondition instead.
		/// </summary>
		public class Items : AbstractDbObjectEntity
		{
			protected override string RowClassName
			{
				get { return typeof(Item).AssemblyQualifiedName; }
			}
		}

		private string fileName = Path.GetTempFileName();
		private IConnection connection;

		public DbReaderTests()
		{
			connection = new ConnectionFactory().CreateConnection("test", DataProviderTypes.OleDb, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName);
			connection.ExecuteCommand("CREATE TABLE [Sequence] ([TableName] VARCHAR(255), [NextSequence] INTEGER)");
			connection.ExecuteCommand("CREATE TABLE [Item] ([Id] INTEGER PRIMARY KEY, [Name] VARCHAR(50), [ListPosition] INTEGER)");
			Item.Connection = connection;
		}

		public void Dispose()
		{
			connection.Dispose();
			File.Delete(fileName);
		}

		/// <summary>
		/// Insert runs before Name is set, so Id and ListPosition already hold their defaults; each
		/// call uses and disposes its own writer.
		/// </summary>
		private Item Write(string name)
		{
			Item item = new Item();
			item.Insert();
			item.Name = name;
			using (DBReader writer = new DBReader(connection, ""))
			{
				item.Write(writer);
			}
			return item;
		}

		/// <summary>
		/// For a missing row, Name keeps its string.Empty initial value, and the delete test relies
		/// on that.
		/// </summary>
		private Item ReadItem(int id)
		{
			Item item = new Item();
			using (DBReader reader = new DBReader(connection, item.DefaultSelectQuery, id))
			{
				item.Read(reader);
			}
			return item;
		}

		[Fact]
		public void InsertedRowIsReadBackByItsKey()
		{
			Item first = Write("first");
			Item second = Write("second");

			Assert.NotEqual(first.Id, second.Id);
			// Consecutive inserts get positions one apart: if first has n, second has n + 1.
			Assert.Equal(first.ListPosition + 1, second.ListPosition);
			Item read = ReadItem(second.Id);
			Assert.Equal("second", read.Name);
			Assert.Equal(second.ListPosition, read.ListPosition);
			Assert.Equal(EntityStatus.Identical, read.Status);
		}

		[Fact]
		public void ChangedRowIsUpdatedAndDeletedRowIsGone()
		{
			Item item = Write("old");
			Item other = Write("other");

			item.Name = "new";
			Assert.Equal(EntityStatus.Updated, item.Status);
			using (DBReader writer = new DBReader(connection, ""))
			{
				item.Write(writer);
				// One writer saves both changes: an update for item, and a delete for other, which
				// Delete marks before Write.
				other.Delete();
				other.Write(writer);
			}

			Assert.Equal("new", ReadItem(item.Id).Name);
			Assert.Equal(string.Empty, ReadItem(other.Id).Name);
		}

		[Fact]
		public void CollectionReadsOrderedRowsMatchingTheAppendedCondition()
		{
			Write("b");
			Write("skip");
			Write("a");

			ItemsExceptName items = new ItemsExceptName();
			using (DBReader reader = new DBReader(connection, items.DefaultSelectQuery, "skip"))
			{
				items.Read(reader);
			}

			// Three rows were written and "skip" is excluded, leaving 2.
			Assert.Equal(2, items.Rows.Count);
			Assert.Equal("b", ((Item)items.Rows[0]).Name);
			Assert.Equal("a", ((Item)items.Rows[1]).Name);
		}

		[Fact]
		public void RowsCountKeepsTheConditionsTextAsWritten()
		{
			Write("b");
			Write("skip");
			Write("a");

			Items items = new Items();
			// Here the condition is literal SQL text, not a bound parameter.
			items.QueryCondition = "Name <> 'skip'";
			using (DBReader reader = new DBReader(connection, items.DefaultSelectQuery))
			{
				Assert.Equal(2, reader.ReadRowsCount());
			}
		}

		[Fact]
		public void DeletingReferencedRowGivesPlannedException()
		{
			// Part references Item, so deleting a referenced Item row violates the constraint.
			connection.ExecuteCommand("CREATE TABLE [Part] ([Id] INTEGER PRIMARY KEY, [ItemId] INTEGER REFERENCES [Item]([Id]))");
			Item item = Write("used");
			connection.ExecuteCommand("INSERT INTO [Part] ([Id], [ItemId]) VALUES (:Id, :ItemId)", 1, item.Id);

			item.Delete();
			using (DBReader writer = new DBReader(connection, ""))
			{
				Assert.Throws<PlannedException>(delegate { item.Write(writer); });
			}
			// After the failed delete, the row is still readable with its name.
			Assert.Equal("used", ReadItem(item.Id).Name);
		}
	}
}
