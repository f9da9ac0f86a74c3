using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a mandatory property of an entity is empty.
	/// </summary>
	public class PropertyMustHaveValueException : PropertyValueException
	{
		public PropertyMustHaveValueException(string propertyName, IEntity entity)
			: base(propertyName, entity, string.Format(ResourceMgr.GetRS(typeof(PropertyMustHaveValueException), "property_must_have_value"),
				ResourceMgr.GetRS(typeof(PropertyMustHaveValueException), propertyName.ToLower())))
		{
		}
	}
}
