/*
 * Exception type that marks website statistics failures as validation errors.
 */
using System;

namespace ZalmeLin.ReportManagement.Exceptions
{
	public class WebsiteStatisticsException : ZalmeLin.Framework.ValidationException
	{
		/// <summary>
		/// The only constructor; both arguments go unchanged to the base class.
		/// </summary>
		public WebsiteStatisticsException(string message, Exception innerException): base(message, innerException)
		{}
	}
}
