/*
 * Typed DataSet with a single table, DeliveryChangeRange, which has three double columns:
 * LowBound, HightBound and Price. The table overrides NewRowFromBuilder and GetRowType so that
 * every row it creates is a DeliveryChangeRangeRow. Each row's properties read and write the
 * columns the table keeps. Count, an indexer and GetEnumerator give list-style access to Rows.
 * Nothing here checks that a low bound is below its high bound or that bands do not overlap.
 */
using System;
using System.Data;

namespace ZalmeLin.ProductManagement.ShippingEditors
{
	/// <summary>
	/// Typed data set of the delivery charge editor: the bands of a weight or value based delivery
	/// charge, each from its lower to its upper bound with its price.
	/// </summary>
	public class DeliveryChargeRangeDataset : DataSet
	{
		private DeliveryChangeRangeDataTable tableDeliveryChangeRange;

		public DeliveryChargeRangeDataset()
		{
			this.DataSetName = "DeliveryChargeRangeDataset";
			tableDeliveryChangeRange = new DeliveryChangeRangeDataTable();
			// The table is created once here, and DeliveryChangeRange always returns this same
			// instance.
			this.Tables.Add(tableDeliveryChangeRange);
		}

		public DeliveryChangeRangeDataTable DeliveryChangeRange
		{
			get { return tableDeliveryChangeRange; }
		}

		/// <summary>
		/// The bands table.
		/// </summary>
		public class DeliveryChangeRangeDataTable : DataTable, System.Collections.IEnumerable
		{
			private DataColumn columnLowBound;
			private DataColumn columnHightBound;
			private DataColumn columnPrice;

			public DeliveryChangeRangeDataTable() : base("DeliveryChangeRange")
			{
				// The columns accept DBNull by default. The row getters cast with (double), so
				// reading a value that was never set throws InvalidCastException.
				columnLowBound = new DataColumn("LowBound", typeof(double));
				columnHightBound = new DataColumn("HightBound", typeof(double));
				columnPrice = new DataColumn("Price", typeof(double));
				this.Columns.Add(columnLowBound);
				this.Columns.Add(columnHightBound);
				this.Columns.Add(columnPrice);
			}

			public int Count
			{
				get { return this.Rows.Count; }
			}

			public DeliveryChangeRangeRow this[int index]
			{
				// An index outside 0 to Count-1 throws IndexOutOfRangeException.
				get { return (DeliveryChangeRangeRow)this.Rows[index]; }
			}

			internal DataColumn LowBoundColumn
			{
				get { return columnLowBound; }
			}

			internal DataColumn HightBoundColumn
			{
				get { return columnHightBound; }
			}

			internal DataColumn PriceColumn
			{
				get { return columnPrice; }
			}

			public DeliveryChangeRangeRow NewDeliveryChangeRangeRow()
			{
				// The new row is detached; it joins the table only through
				// AddDeliveryChangeRangeRow.
				return (DeliveryChangeRangeRow)this.NewRow();
			}

			public void AddDeliveryChangeRangeRow(DeliveryChangeRangeRow row)
			{
				this.Rows.Add(row);
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			/// <summary>
			/// NewRow calls this override, which is why the casts to DeliveryChangeRangeRow
			/// elsewhere succeed.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new DeliveryChangeRangeRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(DeliveryChangeRangeRow);
			}
		}

		/// <summary>
		/// One band.
		/// </summary>
		public class DeliveryChangeRangeRow : DataRow
		{
			private DeliveryChangeRangeDataTable tableDeliveryChangeRange;

			internal DeliveryChangeRangeRow(DataRowBuilder builder) : base(builder)
			{
				// The owning table is kept so the property accessors can reach its column fields.
				tableDeliveryChangeRange = (DeliveryChangeRangeDataTable)this.Table;
			}

			public double LowBound
			{
				get { return (double)this[tableDeliveryChangeRange.LowBoundColumn]; }
				set { this[tableDeliveryChangeRange.LowBoundColumn] = value; }
			}

			public double HightBound
			{
				get { return (double)this[tableDeliveryChangeRange.HightBoundColumn]; }
				set { this[tableDeliveryChangeRange.HightBoundColumn] = value; }
			}

			public double Price
			{
				get { return (double)this[tableDeliveryChangeRange.PriceColumn]; }
				set { this[tableDeliveryChangeRange.PriceColumn] = value; }
			}
		}
	}
}
