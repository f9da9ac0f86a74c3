/*
 * A composite key of owner type and property name that compares by value, so two keys built
 * separately find the same hashtable entry. OwnerTypeName exposes the type as its full name and
 * turns a name back into a type through ReflectionUtils.RequireType.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.WebsiteManagement
{
	public class SharedValuesKey
	{
		private System.Type ownerType;
		private string propertyName;

		public SharedValuesKey()
		{			
		}
		public SharedValuesKey(System.Type ownerType, string propertyName)
		{
			this.ownerType = ownerType;
			this.propertyName = propertyName;
		}

		private System.Type OwnerType
		{
			get {return ownerType;}
			set	{ownerType = value;}
		}
        
		public string OwnerTypeName
		{
			get 
			{ 
				if (ownerType == null)
					return null;
				return ownerType.FullName;
			}
			set 
			{ 
				// null clears the type. Any other name must be resolvable by
				// ReflectionUtils.RequireType.
				if (value == null)
				{
					ownerType = null;
					return;
				}
				ownerType= ReflectionUtils.RequireType (value);
			}
		}

		public string PropertyName
		{
			get {return propertyName;}
			set	{propertyName = value;}
		}

		#region	Overrided from System.Object
		public override bool Equals (object obj)
		{
			if (obj == null || !(obj is SharedValuesKey))
				return false;

			if (this == obj)
				return true;
            
			// Both parts must match. The types are compared with == and the names with ordinal
			// string equality.
			return ((SharedValuesKey)obj).OwnerType == ownerType &&
				((SharedValuesKey)obj).PropertyName == PropertyName;			
				
		}

		public override int GetHashCode ()
		{
			// Equal keys hash equally because both parts are combined. A key whose type or name is
			// null, as after the parameterless constructor, throws here.
			return ownerType.GetHashCode () + propertyName.GetHashCode ();
		}
		#endregion
	}
}
