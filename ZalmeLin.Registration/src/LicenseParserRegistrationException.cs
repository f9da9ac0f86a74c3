/*
 * Signals that a license parser could not be created, keeping the cause as the inner exception.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.Registration
{
	public class LicenseParserRegistrationException : BaseException
	{
		public LicenseParserRegistrationException(Exception ex) : base("Cannot create license parser", ex)
		{
		}
	}
}
