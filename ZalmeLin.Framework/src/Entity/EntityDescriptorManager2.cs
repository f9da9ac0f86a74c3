/*
 * Keeps one EntityDescriptor2 per entity type in a process-wide table, building it on first
 * request under a lock on the manager's type so concurrent callers share a single instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZalmeLin.Framework.Entity {

	/// <summary>
	/// Summary description for EntityDescriptorManager.
	/// </summary>
	public class EntityDescriptorManager2
	{
		private static IDictionary entityTypeToDescripor = new Hashtable(); 

		public EntityDescriptorManager2()
		{
			
		}

		public static EntityDescriptor2 GetEntityDescriptor(Type entityType)
		{
			lock (typeof(EntityDescriptorManager2))
			{
				EntityDescriptor2 ret = (EntityDescriptor2)entityTypeToDescripor[entityType];
				if(ret == null)
				{
					// If the constructor throws, nothing is stored and the next request for this
					// type tries again.
					ret = new EntityDescriptor2(entityType);
					entityTypeToDescripor.Add(entityType, ret);
					
				}
				return ret;
			}
		}
	}
}
