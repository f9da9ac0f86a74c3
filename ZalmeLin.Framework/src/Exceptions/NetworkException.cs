using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// A host could not be reached.
	/// </summary>
	public class NetworkException : BaseException
	{
		public NetworkException(string res, params object[] messageParams) : base(res, messageParams)
		{
		}

		public NetworkException(string res, Exception innerException, params object[] messageParams) : base(res, innerException, messageParams)
		{
		}
	}
}
