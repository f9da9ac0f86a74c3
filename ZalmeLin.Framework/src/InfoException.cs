using System;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Carries an information message for the user.
	/// </summary>
	public class InfoException : PlannedException
	{
		public InfoException(string message) : base(message)
		{
		}
	}
}
