using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// A value that must be given is empty.
	/// </summary>
	public class MandatoryValueIsEmptyException : PlannedException
	{
		public MandatoryValueIsEmptyException(string valueName)
			: base(String.Format(ResourceMgr.GetRS(typeof(MandatoryValueIsEmptyException), "#mandatory_value_is_empty"), valueName))
		{
		}
	}
}
