using System;
using System.Net;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Thrown when an HTTP post request fails.
	/// </summary>
	public class DoPostRequestException : BaseException
	{
		private string response;

		public DoPostRequestException(HttpStatusCode statusCode, string response)
			: base("Post request failed with status {0}.", statusCode)
		{
			this.response = response;
		}

		public DoPostRequestException(Exception innerException, string response)
			: base("Post request failed.", innerException)
		{
			this.response = response;
		}

		public DoPostRequestException(Exception innerException) : this(innerException, null)
		{
		}

		/// <summary>
		/// Text the server answered with, if any.
		/// </summary>
		public string Response
		{
			get
			{
				return response;
			}
		}
	}
}
