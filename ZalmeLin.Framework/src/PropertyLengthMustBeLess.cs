using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a text property is longer than allowed.
	/// </summary>
	public class PropertyLengthMustBeLess : PropertyValueException
	{
		public PropertyLengthMustBeLess(IEntity entity, string propertyName, string maxLength)
			: base(propertyName, entity, string.Format(ResourceMgr.GetRS(typeof(PropertyLengthMustBeLess), "property_length_must_be_less"),
				ResourceMgr.GetRS(typeof(PropertyLengthMustBeLess), propertyName.ToLower()), maxLength))
		{
		}
	}
}
