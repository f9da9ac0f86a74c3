/*
 * Defines the exceptions thrown by entity-object operations and a base class for helper objects
 * that act on one entity. The owner is fixed by the constructor. Subclasses call CheckOwner at the
 * start of each operation, so a missing owner fails as NoEntityObjectException rather than as a
 * null dereference later on.
 */
using System;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.EntityFlow
{
	public class CannotCommitNotStoredObject: BaseException
	{
		public CannotCommitNotStoredObject(object component)
			: base("Cannot commit not stored object \"" + component + "\"") {}
	}

	public class EntityObjectRequired: BaseException
	{
		public EntityObjectRequired(string propertyName, Type type)
			: base("Required EntityObject property \"" + propertyName + "\" in type \"" + type + "\"") {}		
	}

	internal class NoEntityObjectException: BaseException
	{
		public NoEntityObjectException()
			: base("Entity object is not set.") {}

	}

	internal class NoStoragePathException: BaseException
	{
		public NoStoragePathException(object component)
			:base("Entity object \"" + component + "\" has not storage path."){}	
	}

	public class PropertyNotFound: BaseException
	{
		public PropertyNotFound(string propertyName, System.Type componentType)
			: base("Property \"" + propertyName + "\" not found in component, component type \"" + componentType + "\" ")
		{ }
	}

	public class AbstractEntityObjectOperations
	{
		/// <summary>
		/// The entity that every operation of a subclass reads and writes. It may be null, which
		/// CheckOwner reports.
		/// </summary>
		protected IEntityObject owner;

		public AbstractEntityObjectOperations(IEntityObject owner)
		{
			this.owner = owner;
		}

		protected void CheckOwner()
		{
			if (owner == null)
			{
				throw new NoEntityObjectException();
			}
		}
	}
}
