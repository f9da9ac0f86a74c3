using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when a form has no control of the given name.
	/// </summary>
	public class ControlNotFoundException : BaseException
	{
		public ControlNotFoundException(string controlName) : base("Control {0} not found.", controlName)
		{
		}
	}
}
