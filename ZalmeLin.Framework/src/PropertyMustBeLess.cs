/*
 * Builds the message for a property whose value is above its maximum. Both public constructors go
 * through one private constructor, which looks up localized names for the property and the entity.
 */
using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a property is greater than its largest allowed value.
	/// </summary>
	public class PropertyMustBeLess : PropertyValueException
	{
		/// <summary>
		/// The entity's name is taken from its runtime type name.
		/// </summary>
		public PropertyMustBeLess(IEntity entity, string propertyName, string maxValue)
			: this(entity, entity.GetType().Name, propertyName, maxValue)
		{
		}

		/// <summary>
		/// For callers without an entity instance; Entity stays null.
		/// </summary>
		public PropertyMustBeLess(string entityName, string propertyName, string maxValue)
			: this(null, entityName, propertyName, maxValue)
		{
		}

		/// <summary>
		/// Resource keys are the lowercased names; the format arguments are the property, maxValue
		/// and the entity, in that order.
		/// </summary>
		private PropertyMustBeLess(IEntity entity, string entityName, string propertyName, string maxValue)
			: base(propertyName, entity, string.Format(ResourceMgr.GetRS(typeof(PropertyMustBeLess), "property_must_be_less"),
				ResourceMgr.GetRS(typeof(PropertyMustBeLess), propertyName.ToLower()), maxValue, ResourceMgr.GetRS(typeof(PropertyMustBeLess), entityName.ToLower())))
		{
		}
	}
}
