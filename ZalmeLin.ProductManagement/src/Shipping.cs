/*
 * Shipping method entity with one of three calculation types: base cost, order weight or order
 * value. Setting the type id to one of the two range-based types zeroes the base and per-item
 * costs, and the *Server properties report those costs as 0 unless base costs are available.
 * Region and tax links live in child row collections. Their setters reconcile the rows against a
 * new array by deleting, reviving or adding rows rather than replacing the collection. Validation
 * requires a non-negative free-over amount and at least one live region unless the entity is
 * marked deleted.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Exceptions;

namespace ZalmeLin.ProductManagement
{
	public class Shipping : EntityWithName
	{

		/// <summary>
		/// Type ids with the same values as those in ShippingType; the rest of the class compares
		/// ShippingTypeId against these.
		/// </summary>
		public static readonly int BaseCostShippingTypeId=1;
		public static readonly int OrderWeightShippingTypeId=2;
		public static readonly int OrderValueShippingTypeId=3;

		protected int id;
		protected int shippingTypeId;
		protected double freeOverAmountPrice;
		protected double baseCost;
		protected double perItemCost;
		
		protected ShippingRegionCollection selectedRegions;
		protected ShippingTaxCollection selectedTaxes;
		protected ShippingDetailCollection details;
		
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
		
		public int ShippingTypeId
		{
			get 
			{
				return shippingTypeId;
			}
			set
			{
				SetShippingTypeId(value);
			}
		}

		/// <summary>
		/// Zeroes BaseCost and PerItemCost for the value and weight types even when the id is
		/// unchanged. GenerateInitialShippingDetails is called only when the id really differs, for
		/// example going from 1 to 2.
		/// </summary>
		private void SetShippingTypeId(int newShippingTypeId)
		{
			// Compared before the assignment below, which overwrites the old id.
			bool shippingTypeChanged = shippingTypeId!=newShippingTypeId;

			shippingTypeId = newShippingTypeId;
			if(shippingTypeId==OrderValueShippingTypeId
				||shippingTypeId==OrderWeightShippingTypeId)
			{
				BaseCost = 0;
				PerItemCost = 0;
			}
			if(shippingTypeChanged)
			{
				GenerateInitialShippingDetails();
			}
		}
		
		/// <summary>
		/// Constant flag; every shipping reports "Y".
		/// </summary>
		public string Active 
		{
			get
			{
				return "Y";
			}
		}

		/// <summary>
		/// Not stored. It is resolved from the catalogue on each read, and setting it copies only
		/// the id through the ShippingTypeId setter, so the cost reset applies; a null value throws
		/// when its Id is read.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public ShippingType Type
		{
			get
			{
				return Catalogue.ActiveInstance.GetShippingTypeById(ShippingTypeId);
			}
			set
			{
				ShippingTypeId = value.Id;
			}
		}

		/// <summary>
		/// One-letter code for each of the three known type ids; any other id gives an empty
		/// string.
		/// </summary>
		public string ShippingType
		{
			get
			{
				if(ShippingTypeId==BaseCostShippingTypeId)
				{
					return "B";
				}
				if(ShippingTypeId==OrderWeightShippingTypeId)
				{
					return "W";
				}
				if(ShippingTypeId==OrderValueShippingTypeId)
				{
					return "O";
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads Type twice, so two catalogue lookups; empty when the id resolves to no type.
		/// </summary>
		[ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
		public string ShippingTypeName 
		{
			get
			{
				if(Type==null)
				{
					return string.Empty;
				}
				return Type.Name;
			}
		}

		public double FreeOverAmountPrice
		{
			get
			{
				return freeOverAmountPrice;
			}
			set
			{
				freeOverAmountPrice = value;
			}
		}

		/// <summary>
		/// Boxed so that zero or negative amounts become null, e.g. 0 gives null and 25.5 gives
		/// 25.5.
		/// </summary>
		public object FreeOverAmountPriceServer
		{
			get
			{
				if(FreeOverAmountPrice>0)
				{
					return FreeOverAmountPrice;
				}
				else
				{
					return null;
				}
			}
		}

		public double BaseCost
		{
			get
			{
				return baseCost;
			}
			set
			{
				baseCost = value;
			}
		}

		public double PerItemCost
		{
			get
			{
				return perItemCost;
			}
			set
			{
				perItemCost = value;
			}
		}

		/// <summary>
		/// Returns 0 for the order value and order weight types whatever BaseCost holds;
		/// PerItemCostServer below follows the same rule.
		/// </summary>
		public double BaseCostServer
		{
			get
			{
				if(!BaseCostAvaliable)
				{
					return 0;
				}
				else
				{
					return BaseCost;
				}
			}
		}

		public double PerItemCostServer
		{
			get
			{
				if(!BaseCostAvaliable)
				{
					return 0;
				}
				else
				{
					return PerItemCost;
				}
			}
		}
		
		public override IList GetPkNames() 
		{
			IList metas = new ArrayList(1);
			metas.Add("Id");
			return metas;
		}

		/// <summary>
		/// Case-insensitive name match; Name and ShippingTypeId are required on top of whatever the
		/// base class requires.
		/// </summary>
		protected override bool IsMandatory(string name)
		{
			return name.ToLower()==("Name").ToLower() 
				|| name.ToLower()==("ShippingTypeId").ToLower() 
				|| base.IsMandatory(name);
		}
		
		public override void Validate()
		{
			base.Validate ();
			// Runs after the base rules; zero is allowed, and negative amounts throw.
			if(FreeOverAmountPrice<0)
			{
				throw new PropertyMustBeGraterOrEqualZerro("FreeOverAmountPrice",this);
			}

			// Regions counts only non-deleted rows, so a shipping whose region links were all
			// removed fails validation unless it is itself marked deleted.
			if(Regions.Length==0 && Status!= EntityStatus.Deleted)
			{
				throw new ShippingMustHaveRegionException();
			}
		}

		/// <summary>
		/// A new shipping gets the id of the catalogue's default shipping type; other columns use
		/// the base defaults.
		/// </summary>
		protected override object CreateDefaultValue(string name)
		{
			if(name.ToLower()==("ShippingTypeId").ToLower())
			{
				return Catalogue.ActiveInstance.GetDefaultShippingType().Id;
			}
			return base.CreateDefaultValue (name);
		}
		
		public ShippingRegionCollection ShippingRegionCollection
		{
			get
			{
				return selectedRegions;
			}
			set
			{
				selectedRegions=value;
			}
		}

		public ShippingTaxCollection ShippingTaxCollection
		{
			get
			{
				return selectedTaxes;
			}
			set
			{
				selectedTaxes=value;
			}
		}

		/// <summary>
		/// The array is sized by LiveRowCount and filled only from non-deleted rows, so the getter
		/// relies on LiveRowCount counting exactly those rows.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Region[] Regions
		{
			get
			{
				Region[] result = new Region[ShippingRegionCollection.LiveRowCount];
				int i=0;
				foreach(ShippingRegion item in ShippingRegionCollection.Rows)
				{
					if(item.Status!=EntityStatus.Deleted)
					{
						result[i]=item.Region;
						i++;
					}
				}
				return result;
			}
			set
			{
				// First pass deletes each row whose region is absent from the new array. Deleted
				// rows stay in Rows, so the second pass can still find and revive them.
				foreach(ShippingRegion shippingRegion in ShippingRegionCollection.Rows)
				{
					bool found=false;
					foreach(Region t in value)
					{
						if(t.Equals(shippingRegion.Region))
						{
							found=true;
							break;
						}
					}
					if(!found)
					{
						shippingRegion.Delete();
					}
				}

				// Second pass: a region already linked has its row set back to Updated if it was
				// deleted, otherwise a new row with the current Id is added. Example: rows {A, B}
				// set to {B, C} deletes A, keeps B and adds C.
				foreach(Region t in value)
				{
					bool found=false;
					foreach(ShippingRegion shippingRegion in ShippingRegionCollection.Rows)
					{
						if(shippingRegion.Region.Equals(t))
						{
							found=true;
							if(shippingRegion.Status==EntityStatus.Deleted)
							{
								shippingRegion.SetStatus(EntityStatus.Updated);
							}
							break;
						}
					}
					if(!found)
					{
						ShippingRegion newShippingRegion = new ShippingRegion();
						newShippingRegion.RegionId=t.Id;
						newShippingRegion.ShippingId=Id;
						ShippingRegionCollection.Rows.Add(newShippingRegion);
					}
				}
			}
		}

		/// <summary>
		/// All taxes in the catalogue, offered for selection whatever is linked here.
		/// </summary>
		public Tax[] AvailableTaxes
		{
			get
			{
				return Catalogue.ActiveInstance.AllTaxes;
			}
		}


		/// <summary>
		/// Same live-row read and two-pass reconciliation as Regions, applied to tax links.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Tax[] Taxes
		{
			get
			{
				Tax[] result = new Tax[ShippingTaxCollection.LiveRowCount];
				int i=0;
				foreach(ShippingTax item in ShippingTaxCollection.Rows)
				{
					if(item.Status!=EntityStatus.Deleted)
					{
						result[i]=item.Tax;
						i++;
					}
				}
				return result;
			}
			set
			{
				foreach(ShippingTax shippingTax in ShippingTaxCollection.Rows)
				{
					bool found=false;
					foreach(Tax t in value)
					{
						if(t.Equals(shippingTax.Tax))
						{
							found=true;
							break;
						}
					}
					if(!found)
					{
						shippingTax.Delete();
					}
				}

				foreach(Tax t in value)
				{
					bool found=false;
					foreach(ShippingTax shippingTax in ShippingTaxCollection.Rows)
					{
						if(shippingTax.Tax.Equals(t))
						{
							found=true;
							if(shippingTax.Status==EntityStatus.Deleted)
							{
								shippingTax.SetStatus(EntityStatus.Updated);
							}
							break;
						}
					}
					if(!found)
					{
						ShippingTax newShippingTax = new ShippingTax();
						newShippingTax.TaxId=t.Id;
						newShippingTax.ShippingId=Id;
						ShippingTaxCollection.Rows.Add(newShippingTax);
					}
				}
			}
		}

		/// <summary>
		/// Name must be unique, compared case-insensitively, besides the base class's unique
		/// columns.
		/// </summary>
		public override bool IsUnique(string name)
		{
			return name.ToLower()==("Name").ToLower() || base.IsUnique(name);
		}

		public ShippingDetailCollection Details
		{
			get
			{
				return details;
			}
			set
			{
				details = value;
			}
		}

		/// <summary>
		/// Delegates to the base child-collection update under the property name "Details", using
		/// the active catalogue connection.
		/// </summary>
		public void UpdateDetails(ShippingDetailCollection newDetails)
		{
			UpdateChildCollection("Details", newDetails, Catalogue.ActiveInstance.Connection, true);
		}

		/// <summary>
		/// True for every id except the base-cost one; for ids 1 to 3 it is the opposite of
		/// BaseCostAvaliable.
		/// </summary>
		public bool RangesAvaliable
		{
			get
			{
				return ShippingTypeId!=BaseCostShippingTypeId;
			}
		}

		public bool BaseCostAvaliable
		{
			get
			{
				return ShippingTypeId!=OrderValueShippingTypeId
					&&ShippingTypeId!=OrderWeightShippingTypeId;
			}
		}

		protected void GenerateInitialShippingDetails()
		{
			if(Details==null)
			{
			}
		}

		private static ShippingDetailCollection GenerateInitialOrderWeightDetails()
		{
			return new ShippingDetailCollection();
		}

		private static ShippingDetailCollection GenerateInitialOrderValueDetails()
		{
			return new ShippingDetailCollection();
		}
		
		/// <summary>
		/// The weight type and every type other than the value type get the weight-based builder;
		/// both builders return a new empty collection.
		/// </summary>
		public ShippingDetailCollection DefaultDetails
		{
			get
			{
				if(ShippingTypeId==OrderWeightShippingTypeId)
				{
					return GenerateInitialOrderWeightDetails();
				}
				if(ShippingTypeId==OrderValueShippingTypeId)
				{
					return GenerateInitialOrderValueDetails();
				}
				return GenerateInitialOrderWeightDetails();
			}
		}

	}
}
