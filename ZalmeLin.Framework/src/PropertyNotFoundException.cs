using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when an entity has no property of the given name.
	/// </summary>
	public class PropertyNotFoundException : BaseException
	{
		public PropertyNotFoundException(string propertyName) : base("Property {0} not found.", propertyName)
		{
		}
	}
}
