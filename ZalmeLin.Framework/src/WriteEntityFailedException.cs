using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when an entity cannot be written to its storage.
	/// </summary>
	public class WriteEntityFailedException : BaseException
	{
		private IEntity entity;

		public WriteEntityFailedException(IEntity entity, Exception innerException)
			: base("Writing of entity {0} failed.", innerException, entity.GetType().Name)
		{
			this.entity = entity;
		}

		public IEntity Entity
		{
			get
			{
				return entity;
			}
		}
	}
}
