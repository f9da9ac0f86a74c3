using System;

namespace ZalmeLin.Framework.Exceptions
{
	/// <summary>
	/// The online update service could not be run.
	/// </summary>
	public class UpdateServiceException : BaseException
	{
		public UpdateServiceException(string res, Exception innerException, params object[] messageParams) : base(res, innerException, messageParams)
		{
		}
	}
}
