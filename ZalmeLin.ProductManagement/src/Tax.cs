/*
 * A tax entity keyed by Id, with a mandatory and unique Name. Its regions are kept as TaxRegion
 * rows in a TaxRegionCollection. Regions reads and writes those rows: a write marks rows Deleted,
 * restores them or adds new ones, and never removes them from the collection. Validate runs the
 * base checks, then the tax value check, then requires at least one live region.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class Tax : AbstractTax
	{
		#region Private Fields
		protected int id;
		protected TaxRegionCollection selectedRegions;
		protected string name;
		#endregion

		#region Public Properties

		public int Id
		{
			get{ return this.id;}
			set{ this.id = value;}
		}

		public string Name
		{
			get{ return this.name;}
			set{ this.name = value;}
		}

		public TaxRegionCollection TaxRegionCollection
		{
			get{ return this.selectedRegions;}
			set{ this.selectedRegions = value;}
		}

		[StorageAttributeState(StorageState.NotStorable)]
		public Region[] Regions
		{
			get
			{
				// The array length comes from LiveRowCount, but only rows whose Status is not
				// Deleted fill it, so the two counts must agree.
				Region[] regions = new Region[ this.TaxRegionCollection.LiveRowCount ];
				int index = 0;

				foreach( TaxRegion taxRegion in this.TaxRegionCollection.Rows )
				{
					if( taxRegion.Status != EntityStatus.Deleted )
					{
						regions[ index ] = taxRegion.Region;
						index++;
					}
				}
				return regions;
			}
			set
			{
				// First pass: every row whose region is missing from value is marked Deleted. A
				// null value throws here.
				foreach( TaxRegion taxRegion in this.TaxRegionCollection.Rows )
				{
					bool isSelected = false;
					foreach( Region region in value )
					{
						if( region.Equals( taxRegion.Region ) )
						{
							isSelected = true;
							break;
						}
					}

					if( !isSelected )
					{
						taxRegion.Delete();
					}
				}

				// Second pass: a Deleted row that matches is reset to Identical, and an unmatched
				// region gets a new row. For example, rows {A, B} with value {B, C} end with A
				// Deleted, B kept and C added.
				foreach( Region region in value )
				{
					bool exists = false;
					foreach( TaxRegion taxRegion in this.TaxRegionCollection.Rows )
					{
						if( taxRegion.Region.Equals( region ) )
						{
							exists = true;
							if( taxRegion.Status == EntityStatus.Deleted )
							{
								taxRegion.SetStatus( EntityStatus.Identical );
							}
							break;
						}
					}

					if( !exists )
					{
						TaxRegion newTaxRegion = new TaxRegion();
						newTaxRegion.RegionId = region.Id;
						newTaxRegion.TaxId = this.Id;
						this.TaxRegionCollection.Rows.Add( newTaxRegion );
					}
				}
			}
		}
		#endregion

		#region Public Methods
		public override IList GetPkNames()
		{
			ArrayList pkNames = new ArrayList( 1 );
			pkNames.Add( "Id" );
			return pkNames;
		}

		protected override bool IsMandatory( string name )
		{
			// The comparison is case-insensitive, so "Name" and "NAME" both count as mandatory.
			return name.ToLower() == "name" || base.IsMandatory( name );
		}

		public override void Validate()
		{
			base.Validate();
			this.ValidateTaxValue();

			// An empty Regions array, for example after assigning an empty array, fails
			// validation.
			if( this.Regions.Length == 0 )
			{
				throw new ZalmeLin.ProductManagement.Exceptions.TaxMustHaveRegionException();
			}
		}

		public override string ToString()
		{
			// Returns an empty string rather than null when Name is empty.
			return ObjectUtils.NotEmpty( this.Name ) ? this.Name : "";
		}

		public override bool IsUnique( string name )
		{
			return name.ToLower() == "name" || base.IsUnique( name );
		}
		#endregion
	}
}
