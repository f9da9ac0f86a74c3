/*
 * Caches reflection data for one entity type so its properties can be found, read and written by
 * name. The constructor runs Init once, which walks each non-indexed property and fills three
 * name-keyed tables (accessor, component-model descriptor and PropertyInfo) plus the ordered list
 * of storable names. After that the lookup methods only read those tables.
 * EntityDescriptorManager2 keeps one instance per type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors;
using NLog;
using Attribute=System.Attribute;

namespace ZalmeLin.Framework.Entity 
{
    /// <summary>
    /// Provides the information about entities 
    /// </summary>
    public class EntityDescriptor2
    {
        private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(EntityDescriptor2));
        /// <summary>
        /// One factory, created from its type name, serves every descriptor; each accessor it makes
        /// is bound to one entity type and one property name.
        /// </summary>
        private static readonly IPropertyAccessorFactory accessorFactory = (IPropertyAccessorFactory)ReflectionUtils.CreateObject("ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.PropertyAccessorFactory");
        /// <summary>
        /// Properties with these two names are not storable by default, even with a public getter
        /// and setter; only a StorageAttributeState set to Storable includes them.
        /// </summary>
        private static readonly string NotStorableItemPropertyName = "Item";
        private static readonly string NotStorableTypePropertyName = "TypeName";

        private Type entityType;
        /// <summary>
        /// The three tables are keyed by property name and filled together in Init, so a name
        /// present in one is present in all of them.
        /// </summary>
        private Hashtable propertyInfos = new Hashtable();
        private Hashtable propertyAccessor = new Hashtable();
        private Hashtable propertyDescriptors = new Hashtable();
        /// <summary>
        /// Keeps the order in which GetProperties returned the storable properties.
        /// </summary>
        private ArrayList storablePropertiesNames = new ArrayList();
        
        
        public EntityDescriptor2(Type entityType)
        {
            // Any failure in Init is logged with the entity type and rethrown, so no half-built
            // descriptor is ever returned.
            try
            {
                this.entityType = entityType;
                Init();
            }
                    catch (Exception e)
            {
                Logger.WarnException("EntityDescriptor2 Failed", e);
                Logger.Warn("EntityType {0}", entityType);

                throw;
            }
        }

        private void Init()
        {
            PropertyDescriptorCollection descriptorCollection = TypeDescriptor.GetProperties(entityType);
            PropertyInfo[] propInfos = entityType.GetProperties(ReflectionUtils.PrivatePublicBindingVisibility);

            foreach (PropertyInfo info in propInfos)
            {
                ParameterInfo[] indexParams = info.GetIndexParameters();

                // Indexers such as this[int] have index parameters and are skipped, so they get no
                // accessor, no descriptor and no storable entry.
                if (indexParams == null 
                    || indexParams.Length == 0)
                {
                    IPropertyAccessor accessor = accessorFactory.CreatePropertyAccessor(entityType, info.Name);
                    // Hashtable.Add throws on a duplicate key, so two returned properties with the
                    // same name make the constructor fail.
                    propertyAccessor.Add(info.Name, accessor);

                    PropertyDescriptor desc = descriptorCollection[info.Name];
                    // When the component model has no descriptor under this name, for example for
                    // a non-public property, one is created here with no attributes.
                    if (desc == null)
                    {
                        desc = TypeDescriptor.CreateProperty(entityType, info.Name, info.PropertyType, new Attribute[0]);
                    }
                    propertyDescriptors.Add(info.Name, desc);
                    propertyInfos.Add(info.Name, info);

                    if (IsStorable(info))
                    {
                        storablePropertiesNames.Add(info.Name);
                    }
                }
            }
        }

        private bool IsStorable(PropertyInfo property)
        {
            bool ret = false;

            // An explicit StorageAttributeState decides; only StorageState.Default falls through
            // to the accessor check below.
            StorageState state = EntityDescriptor2.GetPropertyStorableState(property);
            if(state == StorageState.Storable)
            {
               ret = true;
            }
            else if (state == StorageState.NotStorable)
            {
                ret = false;
            }
            else
            {
               // GetGetMethod() and GetSetMethod() without arguments return only public accessors,
               // so a property with a private setter is not storable by default. Example: public
               // int Id { get; set; } is storable, public string Item { get; set; } is not.
               ret = property.GetGetMethod() != null 
			    && property.GetSetMethod() != null
			    && !property.Name.Equals(NotStorableItemPropertyName)
			    && !property.Name.Equals(NotStorableTypePropertyName);
            }
            return ret;
        }

        public PropertyInfo FindPropertyOrThrow(string name)
        {
            // Only non-indexed properties were registered, so an indexer's name also throws here.
            PropertyInfo ret = (PropertyInfo)propertyInfos[name];
            if (ret == null)
            {
                throw new PropertyNotFoundException(string.Format("{0}.{1}",entityType.Name, name));
            }
            return ret;
        }

        public IList StorablePropertiesNames
        {
            get
            {
                // Returns the live list, so a caller that changes it changes it for every user of
                // this cached descriptor.
                return storablePropertiesNames;
            }
        }


        private static StorageState GetPropertyStorableState(PropertyInfo property)
        {
            // Inherited attributes count because inherit is true; the type must match exactly, so
            // a subclass of StorageAttributeState is ignored, and the first match wins.
            object[] attributes = System.Attribute.GetCustomAttributes(property, true);
            foreach (Attribute attribute in attributes)
            {
                if (attribute.GetType() == typeof(StorageAttributeState))
                {
                    return ((StorageAttributeState)attribute).State;
                }
            }
            return StorageState.Default;
        }

        public object GetValue(object entity, string propertyName)
        {
            try
            {
                // A missing accessor throws inside the try, so it is logged below like any
                // accessor failure before reaching the caller.
                IPropertyAccessor accessor = (IPropertyAccessor)propertyAccessor[propertyName];
                if(accessor == null)
                {
                    throw new PropertyNotFoundException(
                        string.Format("{0}.{1}", entityType.Name, propertyName));
                }

                return accessor.GetValue(entity);
            }
            catch (Exception e)
            {
                Logger.WarnException("GetValue Failed", e);
                Logger.Warn("entity type {0} propertyName {1}", entityType, propertyName);
                
                // throw; rethrows the same exception with its original stack trace.
                throw;
            }
        }
 
        public void SetValue(object entity, string propertyName, object propertyValue)
        {
            try
            {
                // Same lookup rule as GetValue: an unknown name is logged, with the value, and
                // rethrown as PropertyNotFoundException.
                IPropertyAccessor accessor = (IPropertyAccessor)propertyAccessor[propertyName];
                
                if(accessor == null)
                {
                   throw new PropertyNotFoundException(
                                          string.Format("{0}.{1}", entityType.Name, propertyName));
                }
                
                accessor.SetValue(entity, propertyValue);
            }
            catch (Exception e)
            {
                Logger.WarnException("SetValue Failed", e);
                Logger.Warn("entity type {0} propertyName {1} propertyValue {2}", entityType, propertyName, propertyValue);
                
                throw;
            }
        }
        
        /// <summary>
        /// Find property or throw
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <exception cref="PropertyNotFoundException">Thrown when no
        /// property with a given name is found.</exception>
        public PropertyDescriptor GetPropertyDescriptor(string name)
        {
            // Fails with the same exception and message format as FindPropertyOrThrow.
            PropertyDescriptor ret = (PropertyDescriptor)propertyDescriptors[name];
            if (ret == null)
            {
                throw new PropertyNotFoundException(string.Format("{0}.{1}", entityType.Name, name));
            }
            return ret;
        }
        
    }
}
