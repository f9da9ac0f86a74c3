/*
 * Represents a country row with a single Id key. Name is mandatory and must be unique, and
 * equality is based on Id and Name.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for Country.
	/// </summary>
	public class Country: DbRowEntity
	{
		/// <summary>
		/// Starts at 0 until a value is assigned or loaded.
		/// </summary>
		private int id = 0;
		private string code;
		private string name;

		public Country()
		{
			
		}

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

        public string Code
        {
            get { return code; }
            set { code = value; }
        }
		
		// ----------------------------------------------------------
		public override IList GetPkNames()
		{
			// Id alone forms the primary key.
			ArrayList _retvalArrayList = new ArrayList(1);
			_retvalArrayList.Add ("Id");
			return _retvalArrayList ;
        }
        //-----------------------------------------------------------

        protected override bool IsMandatory(string name)
        {
            // Name must be set, in addition to whatever the base class already requires.
            return (name.ToLower() == "Name".ToLower() || base.IsMandatory(name));
        }

		public override string ToString()
		{
			// Returns an empty string instead of the Name when ObjectUtils.NotEmpty rejects it.
			if (!ObjectUtils.NotEmpty(this.Name))
			{
				return "";
			}
			return this.Name;			
		}

		public override bool Equals(object obj)
		{
			// A null argument or an object that is not a Country gives false.
			if (obj is Country && obj != null)
			{
				Country comparingTarget = (Country)obj;
				// Both fields must match, so two rows with the same Id but different names are not
				// equal.
				return comparingTarget.Id == this.Id && comparingTarget.Name == this.Name;
			}
			else
			{
				return false;
			}
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Validate the value for unique state, by default contains
        // precise match. Override this method to add additional 
        // rules for validation.
        public override bool IsUnique(string name)
        {
            // Name is added to the unique properties alongside those the base class reports.
            return (name.ToLower() == "Name".ToLower() || base.IsUnique(name));
        }
    }
}
