using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// A name holds a character that names may not hold.
	/// </summary>
	public class InvalidCharInNameException : PlannedException
	{
		public InvalidCharInNameException(char invalidChar, string name)
			: base(String.Format(ResourceMgr.GetRS(typeof(InvalidCharInNameException), "#invalid_char_in_name"), invalidChar, name))
		{
		}
	}
}
