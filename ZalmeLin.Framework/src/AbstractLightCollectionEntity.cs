/*
 * Declares one abstract, storable Items collection that each subclass must implement with both a
 * getter and a setter.
 */
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.Framework
	{

	/// <summary>
	/// Summary description for AbstractLightCollectionEntity.
	/// </summary>
	public abstract class AbstractLightCollectionEntity:AbstractEntity
		{
		[StorageAttributeState(StorageState.Storable)]
		protected abstract ICollection Items {get;set;}
		}
	}
