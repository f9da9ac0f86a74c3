/*
 * Light view of a product row with Id, StockItemId, Name and Quantity, mapped to the "Product"
 * database object through GetDbObject.
 */
using System.Collections;
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;
namespace ZalmeLin.OrderManagement
{
	public class LiteProduct : EntityWithName
	{
		#region Fields
		private int id, quantity;
		private string stockItemId;		
		#endregion
		public LiteProduct()
		{
			
		}
		protected override string GetDbObject()
		{
			return "Product";
		}

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public string StockItemId
		{
			get
			{
				return stockItemId;
			}
			set
			{
				stockItemId = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		#region Pk Names
		/// <summary>
		/// Takes the key list from EntityWithName and adds "Id"; the cast requires the base to
		/// return an ArrayList, otherwise an InvalidCastException is thrown.
		/// </summary>
		public override IList GetPkNames()
		{
			ArrayList list = (ArrayList)base.GetPkNames();
			list.Add("Id");			
			return list;
		}
		#endregion

		public int Quantity
		{
			get
			{
				return quantity;
			}
			set
			{
				quantity = value;
			}
		}
	}
}
