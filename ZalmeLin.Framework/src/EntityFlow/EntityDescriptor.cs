/*
 * Computes, once per entity type, which public properties an entity exposes and how each is
 * treated: simple or nested entity, primary key, storable, and which one points to the parent.
 * Properties are read from TypeDescriptor, sorted by name, wrapped in CustomPropertyDescriptor and
 * classified by their attributes in a single pass. The getters hand out the resulting lists
 * directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.EntityFlow
{
	/// <summary>
	/// Contain data which used in entity object operations
	/// </summary>
	public class EntityDescriptor
	{
		private Type entityType;
		private IDictionary propertyNameToDescriptor;
		private ArrayList primaryKeyNames;
		private ArrayList simplePropertyNames;
		private ArrayList complexPropertyNames;
		private ArrayList storablePropertyNames;
		/// <summary>
		/// Name of the single property marked ParentEntityAttribute, or null when the type has
		/// none.
		/// </summary>
		private string parentPropertyName = null;

		public EntityDescriptor(Type entityType)
		{
			this.entityType = entityType;
			InitializePropertyNameToDescriptor();
		}

		private void InitializePropertyNameToDescriptor()
		{
			PropertyDescriptorCollection allPropertyDescriptors = TypeDescriptor.GetProperties(entityType);
			// Sorting by name makes every name list below come out in alphabetical order.
			allPropertyDescriptors = allPropertyDescriptors.Sort();
			
			propertyNameToDescriptor = new Hashtable(allPropertyDescriptors.Count);
			simplePropertyNames = new ArrayList(allPropertyDescriptors.Count);
			complexPropertyNames = new ArrayList(allPropertyDescriptors.Count);
			primaryKeyNames = new ArrayList(allPropertyDescriptors.Count);
			storablePropertyNames = new ArrayList(allPropertyDescriptors.Count);

			foreach(PropertyDescriptor prop in allPropertyDescriptors)
			{
				CustomPropertyDescriptor descriptor = new CustomPropertyDescriptor(prop);
				// Hidden properties are left out of every list and of the name map, so later
				// lookups by their name fail.
				if (descriptor.Attributes[typeof(ZalmeLin.Framework.Relations.HidePropertyAttribute)] != null)
					continue;

				propertyNameToDescriptor.Add(descriptor.Name, descriptor);

				if(descriptor.Attributes[typeof(ZalmeLin.Framework.Relations.ParentEntityAttribute)] != null)
				{
					// Parent properties from different types are allowed when one type derives
					// from the other. If the earlier parent's ComponentType is assignable from
					// this one's, this property takes over; otherwise the earlier one stays. Two
					// parent properties with the same ComponentType throw.
					if (parentPropertyName!=null)
					{
						CustomPropertyDescriptor parentProp = (CustomPropertyDescriptor)(propertyNameToDescriptor[parentPropertyName]);
						if (descriptor.ComponentType!=parentProp.ComponentType)
						{
							// Нужно для того, что бы обьект мог наследовать свойства от промежуточного класса, в котором объявлен парент
							if (parentProp.ComponentType.IsAssignableFrom(descriptor.ComponentType))
							{
								parentPropertyName = descriptor.Name;
							}
							else
							{
								parentPropertyName = parentProp.Name;							
							}
						}
						else
						{
							throw new System.Exception("Object cannot have two parents. First was \"" + parentPropertyName + "\" second \""
								+ descriptor.Name + "\". Component  ");
						}
					}
					else
					{
						parentPropertyName = descriptor.Name;
					}
				}
				
				if (descriptor.Attributes[typeof(ZalmeLin.Framework.Relations.PrimaryKeyAttribute)] != null)
				{
					primaryKeyNames.Add(descriptor.Name);
				}

				// Any property whose type implements IEntityObject counts as complex; all others
				// count as simple.
				if (typeof(IEntityObject).IsAssignableFrom(descriptor.PropertyType))
				{
					complexPropertyNames.Add(descriptor.Name);
				}
				else
				{
					simplePropertyNames.Add(descriptor.Name);
				}

				// Not storable:
				//[1] ignored properties
				//[2] property which denote "Parent" of entity
				//[3] KNOWN IsReadOnly property excepting composite objects
				if (descriptor.Attributes[typeof(Relations.IgnoreStoringAttribute)] == null
					&& descriptor.Name != ParentPropertyName
					&& (!descriptor.IsReadOnly ||
						(typeof(IEntityObject).IsAssignableFrom(descriptor.PropertyType) &&
						descriptor.Attributes[typeof(Relations.PartOfCompositeEntity)] != null)))
				{	
					// The parent check uses the parent name known at this point of the loop.
					// Example: a read-only string property is not stored, while a read-only
					// IEntityObject property marked PartOfCompositeEntity is.
					storablePropertyNames.Add(descriptor.Name);
				}
			}
			// Removes the parent from the complex names, so callers see it only through
			// ParentPropertyName.
			if (ParentPropertyName != null) complexPropertyNames.Remove(ParentPropertyName);
		}

		public IDictionary PropertyNameToDescriptor
		{
			get
			{
				return propertyNameToDescriptor;
			}
		}

		public ICollection PropertyNames
		{
			get
			{
				return propertyNameToDescriptor.Keys;
			}
		}


		public IEnumerable SimplePropertyNames
		{
			get
			{
				return simplePropertyNames;
			}
		}

		public IEnumerable ComplexPropertyNames
		{
			get
			{
				return complexPropertyNames;
			}
		}

		public IEnumerable PrimaryKeyPropertyNames
		{
			get
			{
				return primaryKeyNames;
			}
		}

		public string ParentPropertyName
		{
			get
			{
				return parentPropertyName;
			}
		}
		public bool HasParent
		{
			get
			{
				return parentPropertyName != null;
			}
		}

		public IList StorablePropertyNames
		{
			get
			{
				return storablePropertyNames;
			}
		}

		public bool IsStorable(string propertyName)
		{
			return storablePropertyNames.Contains(propertyName);
		}
	}
}
