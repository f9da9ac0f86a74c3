/*
 * Wraps any failure while parsing a license stream, keeping the original as the inner exception.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.Registration
{
	public class LicenseInstantiationException : BaseException
	{
		public LicenseInstantiationException(Exception ex) : base("License creation failed.", ex)
		{
		}
	}
}
