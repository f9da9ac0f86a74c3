/*
 * Links one region to one country, keyed by the pair RegionId and CountryId. The Region and
 * Country properties are not stored. They turn the ids into objects through
 * Catalogue.ActiveInstance on every read, and they store ids when assigned.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// CountryInRegion class.
	/// </summary>
	public class CountryInRegion : DbRowEntity
	{	
		private int regionId;

		private int countryId;

		public CountryInRegion()
		{

		}

		public int RegionId 
		{
			get 
			{ 
				return regionId; 
			}
			set 
			{ 
				regionId = value;
			}
		}

		public int CountryId 
		{
			get 
			{ 
				return countryId; 
			}
			set 
			{ 
				countryId = value;
			}
		}

		///	<summary>
		/// Gets or sets region for this.
		///	</summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Region Region
		{
			get
			{
				// Only Int32.MinValue yields a new empty Region. Any other id, including the
				// default -1, goes to GetRegionById.
				return RegionId != Int32.MinValue ?Catalogue.ActiveInstance.GetRegionById(RegionId):new Region();
			}
			set
			{
				// The id is reset first, so assigning null leaves Int32.MinValue.
				RegionId = Int32.MinValue;
				if(value != null)
				{
					RegionId = value.Id;
				}
			}
		}

		///	<summary>
		/// Gets or sets country for this.
		///	</summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Country Country
		{
			get
			{
				// For countries the "none" marker is -1, and it yields a new empty Country.
				return CountryId != -1 ?Catalogue.ActiveInstance.GetCountryById(CountryId):new Country();
			}
			set
			{
				// The id is reset first, so assigning null leaves -1.
				CountryId = -1;
				if(value != null)
				{
					CountryId = value.Id;
				}
			}
		}

		public string CountryCode 
		{
			get
			{
				// Each read of Country performs a lookup, so this line can look the country up
				// twice.
				return Country == null?"":Country.Code;
			}
		}
		
		
		
        public override System.Collections.IList GetPkNames()
        {
            // Both ids together form the key, so each region and country pair appears only once.
            System.Collections.ArrayList _retvalArrayList = new System.Collections.ArrayList(2);
            _retvalArrayList.Add("RegionId"); 
            _retvalArrayList.Add("CountryId");          
            return _retvalArrayList;
        }

        protected override object CreateDefaultValue(string name)
        {
            // Both ids default to -1.
            if ( name.ToLower().Equals("regionid") || name.ToLower().Equals("countryid") )
            {
                return -1;
            }
            else
            {
                return base.CreateDefaultValue(name);
            }
        }

		protected override bool IsMandatory(string name)
		{
			// Both ids must be set, in addition to whatever the base class requires.
			return (name.ToLower() == "regionid" 
				|| name.ToLower() == "countryid"
				|| base.IsMandatory(name));
		}
	}
}
