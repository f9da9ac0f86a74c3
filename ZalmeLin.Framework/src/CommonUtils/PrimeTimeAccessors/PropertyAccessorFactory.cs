using System;
using System.Reflection;

namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors
{
	/// <summary>
	/// Creates accessors that read and write a property through reflection. Entity descriptors
	/// create this factory by its name.
	/// </summary>
	public class PropertyAccessorFactory : IPropertyAccessorFactory
	{
		private const BindingFlags PropertyBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		public PropertyAccessorFactory()
		{
		}

		public IPropertyAccessor CreatePropertyAccessor(Type componentType, string propertyName)
		{
			// the most derived declaration wins, so a property hidden with "new" is not ambiguous
			for (Type type = componentType; type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(propertyName, PropertyBindingFlags);
				if (property != null)
				{
					return new ReflectionPropertyAccessor(property);
				}
			}
			throw new PropertyNotFoundException(string.Format("{0}.{1}", componentType.Name, propertyName));
		}

		private class ReflectionPropertyAccessor : IPropertyAccessor
		{
			private PropertyInfo property;

			public ReflectionPropertyAccessor(PropertyInfo property)
			{
				this.property = property;
			}

			public object GetValue(object component)
			{
				return property.GetValue(component, null);
			}

			public void SetValue(object component, object value)
			{
				if (!property.CanWrite)
				{
					throw new InvalidOperationException(string.Format("Property {0}.{1} has no setter.", property.DeclaringType.Name, property.Name));
				}
				// Values read as text (e.g. downloaded orders) are converted to the property's type.
				if (value is string && property.PropertyType != typeof(string) && !property.PropertyType.IsEnum && typeof(IConvertible).IsAssignableFrom(property.PropertyType))
				{
					value = Convert.ChangeType(value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
				}
				property.SetValue(component, value, null);
			}

			public string Name
			{
				get { return property.Name; }
			}
		}
	}
}
