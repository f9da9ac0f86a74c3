/*
 * Link row that joins one tax to one region through a composite key of TaxId and RegionId.
 * Int32.MinValue in either id means no link. In that case the Tax and Region getters return a new
 * empty object instead of looking it up on Catalogue.ActiveInstance.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class TaxRegion : ZalmeLin.ProductManagement.Common.DbRowEntity
	{
		#region Private Fields
		protected int taxId;
		protected int regionId;
		#endregion

		#region Public Properties

		public int TaxId
		{
			get{ return this.taxId;}
            set { this.taxId = value; }
		}

		public int RegionId
		{
			get{ return regionId;}
			set{ regionId = value;}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public Tax Tax
		{
			get
			{				
				// Each read performs a new lookup by id. Nothing is cached on the row.
				return (this.TaxId != Int32.MinValue) ? Catalogue.ActiveInstance.GetTaxById( this.TaxId )
													: new Tax( );
			}
			set
			{
				// Resetting first means a null assignment leaves the sentinel instead of the
				// previous id.
				this.TaxId = Int32.MinValue;

				// The object cast forces a reference null test and bypasses any overloaded
				// equality operator on Tax.
				if( (object)value != null )
				{
					this.TaxId = value.Id;
				}
			}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public Region Region
		{
			get
			{				
				return (this.RegionId != Int32.MinValue) ? Catalogue.ActiveInstance.GetRegionById( this.RegionId )
												: new Region( );
			}
			set
			{
				// Follows the same reset-then-copy pattern as the Tax setter.
				this.RegionId = Int32.MinValue;

				if( (object)value != null )
				{
					this.RegionId = value.Id;
				}
			}
		}
		#endregion

		#region Public Methods
		public override IList GetPkNames()
		{
			ArrayList pkNames = new ArrayList( 2 );
			pkNames.Add( "TaxId" );
			pkNames.Add( "RegionId" );
			return pkNames;
		}
		#endregion
	}
}
