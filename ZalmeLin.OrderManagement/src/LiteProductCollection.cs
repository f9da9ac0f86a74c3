/*
 * Collection of LiteProduct rows whose default select query is filtered to the ids held in
 * ProductsIdFiltrArray.
 */
namespace ZalmeLin.OrderManagement
{
	using System.Text;
	using ZalmeLin.ProductManagement;
	using ZalmeLin.Framework;

	public class LiteProductCollection: AbstractDbObjectEntity
	{
		#region Fields
		private int[] productsId = new int[0];	
		#endregion
		public LiteProductCollection()
		{
			
		}
		protected override string RowClassName
		{
			get
			{
				return typeof(LiteProduct).FullName;
			}
		}
		protected override string GetDefaultSelectQuery()
		{
			return base.GetDefaultSelectQuery()+BuildCondition(productsId);
		}
		[StorageAttributeState(StorageState.OBJECTS_ROW)]
		public int[] ProductsIdFiltrArray
		{
			get
			{
				return productsId;
			}
			set
			{
				this.productsId = value;
			}
		}
		#region Supportive Method
		/// <summary>
		/// Builds a list of id matches joined by OR; for {5, 9} it yields " WHERE  id=5 OR  id=9 "
		/// after the last "OR " is trimmed. An empty array gives " WHERE Id=-1", so the query still
		/// carries a condition, and a null array throws when Length is read.
		/// </summary>
		private string BuildCondition(int[] productsId)
		{
			if(productsId.Length==0)
				return " WHERE Id=-1";
			StringBuilder query = new StringBuilder();
			query.Append(" WHERE ");
			foreach(int i in productsId)
			{
				query.Append(" id=");
				query.Append(i);				
				query.Append(" OR ");
			}
			query.Remove(query.Length-3, 3);
			return query.ToString();
		}
		#endregion
	}
}
