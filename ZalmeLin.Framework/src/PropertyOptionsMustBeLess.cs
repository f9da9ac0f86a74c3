using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a property holds more options than allowed.
	/// </summary>
	public class PropertyOptionsMustBeLess : PropertyValueException
	{
		public PropertyOptionsMustBeLess(IEntity entity, string propertyName, string maxCount)
			: base(propertyName, entity, string.Format(ResourceMgr.GetRS(typeof(PropertyOptionsMustBeLess), "property_options_must_be_less"),
				ResourceMgr.GetRS(typeof(PropertyOptionsMustBeLess), propertyName.ToLower()), maxCount))
		{
		}
	}
}
