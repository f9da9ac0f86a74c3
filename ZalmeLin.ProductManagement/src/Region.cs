/*
 * Region entity keyed by Id that owns a collection of country links. The region whose Id is 1
 * stands for the rest of the world and takes its countries from the active catalogue instead of
 * its own links. Membership changes through the Countries setter, AddCountry or DeleteCountry,
 * which mark link rows Deleted or revive them rather than removing them, so Countries reads only
 * links that are not deleted. Validate stops the rest-of-the-world region from being edited or
 * deleted, and requires every other region not being deleted to hold at least one country.
 */
using System;
using System.Collections;

using ZalmeLin.ProductManagement.Common;
using ZalmeLin.ProductManagement.Exceptions;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement
{
    /// <summary>
    /// Summary description for Region.
    /// </summary>
    public class Region : DbRowEntity
    {
        #region Variables

        protected int id;
        protected string name;
        protected bool strict;
        protected CountryInRegionCollection countriesInRegion;

        #endregion

        #region Consts

        /// <summary>
        /// The Id that marks the rest-of-the-world region. IsRestOfTheWorld compares against it.
        /// </summary>
        protected int REST_OF_THE_WORLD_ID = 1;

        #endregion

        #region Constructor 

        public Region() : base()
        {
        }

        #endregion

        #region Properties

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Country[] AvaliableCountry
        {
            get
            {
                Country[] result = null;

                // For the rest-of-the-world region this is a copy of the catalogue's
                // rest-of-the-world countries. For any other region, its own live countries come
                // first and those countries follow. Example: 2 own countries and 5
                // rest-of-the-world countries give an array of 7, with the region's own at indexes
                // 0 and 1.
                if (IsRestOfTheWorld)
                {
                    result = new Country[Catalogue.ActiveInstance.AllRestOfTheWorldCountries.Length];
                    Catalogue.ActiveInstance.AllRestOfTheWorldCountries.CopyTo(result, 0);
                
                }else
                {
                    result = new Country[Countries.Length + Catalogue.ActiveInstance.AllRestOfTheWorldCountries.Length];
                    Countries.CopyTo(result, 0);
                    Catalogue.ActiveInstance.AllRestOfTheWorldCountries.CopyTo(result, Countries.Length);
                }

                return result;
            }
        }

        public bool IsRestOfTheWorld
        {
            get { return (Id == REST_OF_THE_WORLD_ID); }
        }


        public override IList GetPkNames()
        {
            ArrayList list = new ArrayList(1);
            list.Add("Id");
            return list;
        }

        public CountryInRegionCollection CountryInRegionCollection
        {
            get
            {
                return countriesInRegion;
            }
            set
            {
                countriesInRegion = value;
            }
        }

        [StorageAttributeState(StorageState.NotStorable)]
        public Country[] Countries
        {
            get
            {
                Country[] result = new Country[0];
                // Returns the catalogue's array as it is given, without looking at the region's
                // link rows.
                if (IsRestOfTheWorld)
                {
                    result = Catalogue.ActiveInstance.AllRestOfTheWorldCountries;
                }
                else
                {
                    // Sized by LiveRowCount and filled only with links that are not deleted, so
                    // the array is full only when LiveRowCount equals the number of such links.
                    result = new Country[this.CountryInRegionCollection.LiveRowCount];
                    int index = 0;
                    foreach (CountryInRegion conInReg in this.CountryInRegionCollection.Rows)
                    {
                        if (conInReg.Status != EntityStatus.Deleted)
                        {
                            result[index] = conInReg.Country;
                            index++;
                        }
                    }
                }
                return result;
            }
            set
            {
                // The rest-of-the-world region keeps no links of its own, so the assigned list is
                // ignored and all link rows are removed.
                if (IsRestOfTheWorld)
                {
                    this.CountryInRegionCollection.Rows.Clear();
                    return;
                }

                // The first pass marks Deleted every link whose country is not in the new list. In
                // the second pass below, each listed country revives a deleted link or gets a new
                // one. Example: links {A, B} and value {B, C} leave A deleted, B unchanged and C
                // added.
                foreach (CountryInRegion cinr in this.CountryInRegionCollection.Rows)
                {
                    bool found = false;
                    foreach (Country country in value)
                    {
                        if (country.Equals(cinr.Country))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        cinr.Delete();
                    }
                
                }

                foreach (Country country in value)
                {
                    bool alreadyAdded = false;

                    foreach (CountryInRegion cinr in this.CountryInRegionCollection.Rows)
                    {
                        if (cinr.Country.Equals(country))
                        {
                            alreadyAdded = true;
                            // A link marked Deleted earlier is brought back as Updated instead of
                            // adding a duplicate row.
                            if (cinr.Status == EntityStatus.Deleted)
                            {
                                cinr.SetStatus(EntityStatus.Updated);
                            }
                            break;
                        }

                    }

                    if (!alreadyAdded)
                    {
                        CountryInRegion cinr = new CountryInRegion();
                        cinr.RegionId = this.Id;
                        cinr.CountryId = country.Id;
                        this.CountryInRegionCollection.Rows.Add(cinr);
                    }
                }
            
            }
        }


        /// <summary>
        /// Adds specified countries into current region
        /// </summary>
        /// <param name="country">Country</param>
        public void AddCountry(Country country)
        {
            CountryInRegion cinr = new CountryInRegion();
            cinr.Region = this;
            cinr.Country = country;
            // The probe row is found through the collection's equality check, so a match depends
            // on how CountryInRegion compares its region and country.
            int index = this.CountryInRegionCollection.Rows.IndexOf(cinr);

            if (index != -1)
            {
                CountryInRegion tmp = (CountryInRegion)this.CountryInRegionCollection.Rows[index];
                if (tmp.Status == EntityStatus.Deleted)
                {
                    //previously was removed, allow to add again
                    tmp.SetStatus(EntityStatus.Updated);
                }
                else
                {
                    // A live link already exists. The localized message names the country and this
                    // region.
                    throw new PlannedException(
                        String.Format(
                        ResourceMgr.GetRS(GetType(), "error_add_country_to_region_country_exist"), 
                        country.Name, Name));
                }
            }
            else
            {
                this.CountryInRegionCollection.Rows.Add(cinr);
            }
        }

        /// <summary>
        /// Deletes specified countries from current region
        /// </summary>
        /// <param name="country">Country</param>
        public void DeleteCountry(Country country)
        {
            CountryInRegion cinr = new CountryInRegion();
            cinr.Region = this;
            cinr.Country = country;
            // The link is found the same way as in AddCountry, and a missing link is reported with
            // a localized message.
            int index = this.CountryInRegionCollection.Rows.IndexOf(cinr);

            if (index == -1)
            {
                throw new PlannedException(
                    String.Format(
                    ResourceMgr.GetRS(GetType(), "error_delete_country_from_region_country_not_in_region"), 
                    country.Name, Name));
            }

            CountryInRegion del = (CountryInRegion) this.CountryInRegionCollection.Rows[index];
            // The link is marked Deleted rather than removed, so Countries skips it and AddCountry
            // can revive it.
            del.SetStatus(EntityStatus.Deleted);
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Name is required, and the name comparison ignores case.
        /// </summary>
        protected override bool IsMandatory(string name)
        {
            return name.ToLower() == "Name".ToLower() ||
                base.IsMandatory(name);
        }

        public override void Validate()
        {
            base.Validate ();

            if (IsRestOfTheWorld)
            {
                // The rest-of-the-world region may only be read, so a pending update or delete is
                // refused.
                if (Status == EntityStatus.Deleted || Status == EntityStatus.Updated)
                {
                    throw new PlannedException(ResourceMgr.GetRS(GetType(), "error_region_row_edit_delete"));
                }
            }

            // Any other region that is not being deleted must keep at least one live country.
            if (Status != EntityStatus.Deleted && Countries.Length == 0 && !IsRestOfTheWorld)
            {
                throw new RegionMustHaveCountryException();
            }

        }

        protected override object CreateDefaultValue(string name)
        {
            // When a default is requested for CountryInRegionCollection, an empty collection is
            // returned so the country members have a collection to work with.
            if (name == "CountryInRegionCollection")
            {
                return new CountryInRegionCollection();
            }
            return base.CreateDefaultValue (name);
        }

        public override string ToString()
        {
            // An empty Name gives an empty string rather than null.
            if (!ObjectUtils.NotEmpty(Name)) return "";

            return Name;
        }

        #endregion

        public bool Strict
        {
            get
            {
                return strict;
            }
            set
            {
                strict = value;
            }
        }

        public override bool IsUnique(string name)
        {
            // Region names must be unique, and the name comparison ignores case.
            return name.ToLower() == "Name".ToLower() || base.IsUnique(name);
        }

    }
}
