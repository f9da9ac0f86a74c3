/*
 * Implements property-level operations for one entity: reading and writing properties by name,
 * comparing, copying and cloning, and handling the parent link. Metadata comes from the shared
 * EntityDescriptor for the entity's runtime type, and values pass through its
 * CustomPropertyDescriptor instances. Default values are captured once, at construction, from the
 * entity's current state and later drive HasDefaultValue.
 */
using System;
using System.Collections;
using System.ComponentModel;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.EntityFlow
{
	public class PropertiesOperations : AbstractEntityObjectOperations, IPropertiesOperations
	{
		EntityDescriptor descriptor;
		Hashtable propertyNameToDefaultValue;

		public PropertiesOperations(IEntityObject owner)
			:base(owner)
		{
			// Descriptors are cached per type, so all instances of one entity type share them.
			descriptor = EntityDescriptorManager.GetEntityDescriptor(owner.GetType());
			
			// Only storable properties of primitive or string type get a default. The value
			// recorded is whatever the owner holds when this object is built, so values set before
			// this constructor runs become the defaults.
			propertyNameToDefaultValue = new Hashtable(descriptor.StorablePropertyNames.Count);
			// Fill default properties (AKA values)
			foreach(string name in descriptor.StorablePropertyNames)
			{
				Type propertyType = GetPropertyType(name);
				if (propertyType.IsPrimitive || propertyType == typeof(string))
				{
					object value = GetProperty(name);
					propertyNameToDefaultValue.Add(name, value);
				}
			}
		}

		public ICollection PropertyNames
		{
			get
			{
				CheckOwner();
				return descriptor.PropertyNames;
			}
		}

		IDictionary PropertyNameToDescriptor
		{
			get
			{
				return descriptor.PropertyNameToDescriptor;
			}
		}

		public IEnumerable SimplePropertyNames
		{
			get
			{
				CheckOwner();
				return descriptor.SimplePropertyNames;
			}
		}

		public IEnumerable ComplexPropertyNames
		{
			get
			{
				CheckOwner();
				return descriptor.ComplexPropertyNames;
			}
		}

		/// <summary>
		/// Unknown names and names of hidden properties both end in PropertyNotFound, because
		/// hidden properties are absent from the map.
		/// </summary>
		PropertyDescriptor RequrePropertyDescriptor(string propertyName)
		{
			PropertyDescriptor descriptor = (PropertyDescriptor)PropertyNameToDescriptor[propertyName];
			if (descriptor==null)
			{
				throw new PropertyNotFound(propertyName, owner.GetType());
			}
			return descriptor;
		}

		public object GetProperty(string name)
		{
			CheckOwner();
			PropertyDescriptor descriptor = RequrePropertyDescriptor(name);
			return descriptor.GetValue(owner);
		}

		public object GetDefaultValue(string name)
		{
			CheckOwner();
			// Returns null for any name without a captured default, including properties of
			// non-primitive types.
			return propertyNameToDefaultValue[name];
		}

		public IEntityObject GetComplexProperty(string name)
		{
			CheckOwner();
			object value = GetProperty(name);
			if (value!=null && !(value is IEntityObject))
			{
				throw new EntityObjectRequired(name, owner.GetType());
			}
			return (IEntityObject)value;
		}

		public void SetProperty(string name, object value)
		{
			CheckOwner();
			PropertyDescriptor descriptor = RequrePropertyDescriptor(name);
			// The comparison is by reference, so a boxed value type read back is a new object and
			// the setter runs. Only the same reference, or null compared with null, skips the
			// write.
			if (descriptor.GetValue(owner) != value)
			{
				descriptor.SetValue(owner, value);
			}
		}

		public bool DeepEquals(IEntityObject other)
		{
			CheckOwner();
			if (other == null)
				return false;

			if (other == owner) return true;

			if (!other.GetType().Equals(owner.GetType()))
				return false;
			
			// Read-only storable properties, such as composite child entities, are skipped. Values
			// are compared with ObjectUtils.IsEquals.
			foreach (string propertyName in this.StorablePropertyNames)
			{
				if (IsReadOnly(propertyName))
					continue;
				object myProperty = this.GetProperty(propertyName);
				object otherProperty = other.OperationsProperties.GetProperty(propertyName);
				
				if (!ObjectUtils.IsEquals(myProperty, otherProperty))
				{
					return false;
				}
			}
			return true;
		}

		public IEntityObject SimpleClone()
		{
			CheckOwner();
			IEntityObject clone = (IEntityObject)ReflectionUtils.CreateObject(EntityType);
			SimpleCopyTo(clone);
			return clone;
		}

		public void SimpleCopyTo(IEntityObject other)
		{
			CheckOwner();
			if (other == null)
			{
				throw new ArgumentNullException("Trarget Entity Object cannot be null.");
			}
			if (!other.GetType().Equals(owner.GetType()))
			{
				throw new ArgumentNullException("Trarget Entity Object must have type \"" + owner.GetType() + "\".");
			}
			IPropertiesOperations otherProperties = other.OperationsProperties;
			foreach (string propertyName in this.StorablePropertyNames)
			{
				if (IsSimple(propertyName))
				{
					object value = GetProperty(propertyName);

					// ICloneable values are cloned so the copy does not share them. Complex
					// properties are not touched here.
					if (value is ICloneable)
					{
						otherProperties.SetProperty(propertyName,
							((ICloneable)value).Clone());
					}
					else
					{
						otherProperties.SetProperty(propertyName, value);
					}
				}
			}
		}

		public Type EntityType
		{
			get
			{
				CheckOwner();
				return owner.GetType();
			}
		}
		
		public bool IsReadOnly(string name)
		{
			return RequrePropertyDescriptor(name).IsReadOnly;
		}

		public Type GetPropertyType(string name)
		{
			return RequrePropertyDescriptor(name).PropertyType;
		}

		public string ParentPropertyName
		{
			get
			{
				return descriptor.ParentPropertyName;
			}
		}

		public bool HasParent
		{
			get
			{
				return descriptor.HasParent;
			}
		}

		public void SetParent(IEntityObject parent)
		{
			// GetParent and SetParent throw InvalidOperationException for types without a parent
			// property.
			if (!HasParent)
			{
				throw new InvalidOperationException("Object \"" + owner + "\" have not parent.");
			}
			this.SetProperty(ParentPropertyName, parent);
		}

		public IEntityObject GetParent()
		{
			if (!HasParent)
			{
				throw new InvalidOperationException("Object \"" + owner + "\" have not parent.");
			}
			return this.GetComplexProperty(ParentPropertyName);
		}

		public bool HasProperty(string propertyName)
		{
			return PropertyNameToDescriptor[propertyName] != null;
		}

		public IEnumerable PrimaryKeyPropertyNames
		{
			get
			{
				return descriptor.PrimaryKeyPropertyNames;
			}
		}

		public IList StorablePropertyNames
		{
			get
			{
				return descriptor.StorablePropertyNames;
			}
		}

		public IEntityObject FullClone()
		{
			IEntityObject clone = SimpleClone();
			FullCopyTo(clone);
			return clone;
		}

		public void FullCopyTo(IEntityObject other)
		{
			IPropertiesOperations otherProperties = other.OperationsProperties;
			foreach (string propertyName in this.StorablePropertyNames)
			{
				if (IsSimple(propertyName))
				{
					object value = GetProperty(propertyName);

					if (value is ICloneable)
					{
						otherProperties.SetProperty(propertyName,
							((ICloneable)value).Clone());
					}
					else
					{
						otherProperties.SetProperty(propertyName, value);
					}
				}
				else if (IsReadOnly(propertyName))
				{
					// A read-only complex property cannot be replaced. Its content is therefore
					// copied recursively into the target's existing instance, which must be
					// non-null whenever the source's is.
					IEntityObject complexValue = GetComplexProperty(propertyName);
					if (complexValue != null)
					{
						complexValue.OperationsProperties.
							FullCopyTo(otherProperties.GetComplexProperty(propertyName));
					}
				}
				else
				{
					// A writable complex property receives a clone of the source value, or null.
					IEntityObject complexValue = GetComplexProperty(propertyName);
					otherProperties.SetProperty(propertyName, complexValue == null ? null : complexValue.Clone());
				}
			}
			// The parent is not cloned: the copy is attached to the same parent object as the
			// source.
			if (HasParent)
			{
				otherProperties.SetParent(GetParent());
			}
		}

		public bool IsSimple(string propertyName)
		{
			return !typeof(IEntityObject).IsAssignableFrom(RequrePropertyDescriptor(propertyName).PropertyType);
		}

		public bool IsStorable(string propertyName)
		{
			return descriptor.IsStorable(propertyName);
		}

		public bool HasDefaultValue(string propertyName)
		{
			// Example: for an int property whose captured default is 0 and current value is 0, the
			// two values are separate boxes, so they compare unequal by reference, but Equals
			// returns true and the result is true. A property with no captured default counts as
			// default only while it is null.
			object value = GetProperty(propertyName);
			Type type = GetPropertyType(propertyName);

			//Nullable
			if (value == null) return true;

			//IList
			if(typeof(IListEntityObject).IsAssignableFrom(type))
			{
				// A list counts as default whenever it is empty, regardless of any captured value.
				return ((IListEntityObject)value).Count == 0;
			}

			//Diferents of value types
			object defaultValue = GetDefaultValue(propertyName);

			if (value == defaultValue)
				return true;
			
			if (defaultValue != null && value.Equals(defaultValue))
				return true;

			return false;
		}


	}
}
