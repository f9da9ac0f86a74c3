/*
 * Caches one EntityDescriptor per entity type, building it on first request. The lock makes lookup
 * and Add one step, so two threads cannot both build a descriptor and hit Hashtable's
 * duplicate-key exception.
 */
using System;
using System.Collections;

namespace ZalmeLin.Framework.EntityFlow
{
	public class EntityDescriptorManager
	{
		private static IDictionary entityTypeToDescripor = new Hashtable();

		public static EntityDescriptor GetEntityDescriptor(Type entityType)
		{
			lock(typeof(EntityDescriptorManager))
			{
				EntityDescriptor descriptor = (EntityDescriptor)(entityTypeToDescripor[entityType]);
				if (descriptor == null)
				{
					descriptor = new EntityDescriptor(entityType);
					entityTypeToDescripor.Add(entityType, descriptor);
				}
				return descriptor;
			}
		}
	}
}
