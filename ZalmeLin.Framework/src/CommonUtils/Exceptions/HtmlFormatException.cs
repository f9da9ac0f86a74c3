using System;

namespace ZalmeLin.Framework.CommonUtils.Exceptions
{
	/// <summary>
	/// HTML could not be read as well-formed XHTML.
	/// </summary>
	public class HtmlFormatException : Exception
	{
		public HtmlFormatException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
