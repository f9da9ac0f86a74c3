/*
 * Lookup row with an id, a code and a display name. Id is the only key column, and ToString shows
 * the name.
 */
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ShippingTaxCalculationType : ProductManagement.Common.DbRowEntity
	{
		public ShippingTaxCalculationType()
		{
			
		}

		protected int id;
		protected string code;
		protected string name;
		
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
		
		public string Code 
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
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

		public override IList GetPkNames() 
		{
			IList metas = new ArrayList();
			metas.Add("Id");
			return metas;
		}

		/// <summary>
		/// Returns Name as it is, so an unset name yields null, unlike ShippingType, which falls
		/// back to an empty string.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
