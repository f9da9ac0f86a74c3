using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a property of an entity holds a value that cannot be accepted.
	/// </summary>
	public class PropertyValueException : PlannedException
	{
		private string propertyName;
		private IEntity entity;

		public PropertyValueException(string propertyName, IEntity entity, string message) : base(message)
		{
			this.propertyName = propertyName;
			this.entity = entity;
		}

		public string PropertyName
		{
			get
			{
				return propertyName;
			}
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
