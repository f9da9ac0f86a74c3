using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a property that may not be negative is.
	/// </summary>
	public class PropertyMustBeGraterOrEqualZerro : PropertyValueException
	{
		public PropertyMustBeGraterOrEqualZerro(string propertyName, IEntity entity)
			: base(propertyName, entity, string.Format(ResourceMgr.GetRS(typeof(PropertyMustBeGraterOrEqualZerro), "property_must_be_greater_or_equal_zero"),
				ResourceMgr.GetRS(typeof(PropertyMustBeGraterOrEqualZerro), propertyName.ToLower())))
		{
		}
	}
}
