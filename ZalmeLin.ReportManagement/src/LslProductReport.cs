/*
 * Row type for the low stock level report, read from the Product database object with Id as its
 * only primary key. Besides the plain stored fields, it derives CategoryName by looking the
 * category up in the active catalogue whenever CategoryId is set to a nonzero value.
 */
namespace ZalmeLin.ReportManagement
{
	using System.Collections;

	using ZalmeLin.Framework;
	using ZalmeLin.ProductManagement;
	using ZalmeLin.ProductManagement.Common;

	public class LslProductReport : DbRowEntity
	{
		private int id;
		private string name;
		private int categoryId;
		private string stockItemId;
		private int quantity;
		private int minQuantityInStock;
		private double price;
		private int isMonitoredItem;

		/// <summary>
		/// Stays empty while CategoryId is unset or zero, so the report shows a blank category.
		/// </summary>
		private string categoryName = "";

		public LslProductReport () {}

		public override IList GetPkNames()
		{
			ArrayList pk = new ArrayList();
			pk.Add("Id");
			return pk;
		}

		protected override string GetDbObject()
		{
			return "Product";
		}

		public int Id
		{
			get{ return (this.id); } 
			set{ this.id = value; }
		}

		public int CategoryId
		{
			get{ return (this.categoryId); } 
			set
			{
				this.categoryId = value;
				// Zero skips the catalogue lookup and leaves categoryName as it was.
				if (value != 0)
				{
					EntityWithNameIdAndImages category = ProductManagement.Catalogue.ActiveInstance.GetCategoryById(value);
					this.categoryName = category.Name;
				}
			}
		}

		/// <summary>
		/// Tagged with the Visible extra-data state. Its value comes only from the CategoryId
		/// setter, since it has no setter of its own.
		/// </summary>
		[ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Visible)]
		public string CategoryName
		{
			get{ return (this.categoryName); } 
		}

		public string StockItemId
		{
			get{ return (this.stockItemId); } 
			set{ this.stockItemId = value; }
		}

		public string Name
		{
			get{ return (this.name); } 
			set{ this.name = value; }
		}

		public int Quantity
		{
			get{ return (this.quantity); } 
			set{ this.quantity = value; }
		}

		public int MinQuantityInStock
		{
			get{ return (this.minQuantityInStock); } 
			set{ this.minQuantityInStock = value; }
		}

		public double Price
		{
			get{ return (this.price); } 
			set{ this.price = value; }
		}
		/// <summary>
		/// The collection's query compares this to 1 and 2 to choose which stock threshold applies.
		/// </summary>
		public int IsMonitoredItem
		{
			get{ return (this.isMonitoredItem); } 
			set{ this.isMonitoredItem= value; }
		}
	}	
}
