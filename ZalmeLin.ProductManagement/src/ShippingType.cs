/*
 * Shipping calculation type row with an id and a required name. The three static ids have the same
 * values as those Shipping compares against.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ShippingType : Common.DbRowEntity
	{

		public static readonly int BaseCostShippingTypeId=1;
		public static readonly int OrderWeightShippingTypeId=2;
		public static readonly int OrderValueShippingTypeId=3;

		private int id;
		private string name;
		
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
			IList metas = new ArrayList(1);
			metas.Add("Id");
			return metas;
		}
		
		protected override bool IsMandatory(string name)
		{
			return name.ToLower()==("Name").ToLower() || base.IsMandatory(name);
		}

		/// <summary>
		/// Falls back to an empty string whenever ObjectUtils.NotEmpty rejects Name.
		/// </summary>
		public override string ToString()
		{
			if(ObjectUtils.NotEmpty(Name))
			{
				return Name;
			}
			return String.Empty;
		}

	}
}
