using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when the xml of a stored value cannot be converted to the value's type.
	/// </summary>
	public class InvalidValueXmlException : BaseException
	{
		public InvalidValueXmlException(Type valueType, string valueName, string xml)
			: base("Invalid xml for value {0} of type {1}: {2}", valueName, valueType, xml)
		{
		}

		public InvalidValueXmlException(Type valueType, string valueName, string xml, Exception innerException)
			: base("Invalid xml for value {0} of type {1}: {2}", innerException, valueName, valueType, xml)
		{
		}
	}
}
