/*
 * Reports a license version that has no parser; the message quotes the version, for example
 * version 2.0 gives ...license version "2.0".
 */
using ZalmeLin.Framework;

namespace ZalmeLin.Registration
{
	public class NoParserFoundException : BaseException
	{
		public NoParserFoundException(string licenseVersion) : base("Cannot find compatible license parser for license version \"" + licenseVersion + "\"")
		{
		}
	}
}
