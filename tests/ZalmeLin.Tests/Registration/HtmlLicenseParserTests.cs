/*
 * Feeds HtmlLicenseParser small HTML forms built by Page and checks which named inputs become
 * licence properties. It also checks that a form without a Domain input is refused and that two
 * inputs of one name raise ArgumentException.
 */
using System;
using Xunit;
using ZalmeLin.Registration;

namespace ZalmeLin.Tests.Registration
{
	public class HtmlLicenseParserTests
	{
		private static string Page(string inputs)
		{
			return "<html><body><form>" + inputs + "</form></body></html>";
		}

		[Fact]
		public void LicensePageInputsBecomeTheLicenseAndTheDomainLosesItsHttpPrefix()
		{
			ILicense license = new HtmlLicenseParser().ParseLicenseStream(Page(
				"<input name=\"LicenseKey\" value=\"K-1\"><input name=\"Domain\" value=\"http://shop.test\">" +
				"<input name=\"LSUrl\" value=\"http://127.0.0.1:8765/ls\"><input name=\"FTPServer\" value=\"ftp.shop.test\">"));

			Assert.Equal("K-1", license.Key);
			Assert.Equal("shop.test", license.Domain);
			Assert.Equal("http://127.0.0.1:8765/ls", license.ValidationServerUrl);
		}

		[Fact]
		public void PageWithoutADomainIsNotALicense()
		{
			// Assert.Throws matches the exact type, so this passes only when the parser throws a
			// plain Exception and not a subclass.
			Assert.Throws<Exception>(delegate { new HtmlLicenseParser().ParseLicenseStream(Page("<input name=\"LicenseKey\" value=\"K-1\">")); });
		}

		[Fact]
		public void TwoInputsOfOneNameAreRefused()
		{
			Assert.Throws<ArgumentException>(delegate
			{
				new HtmlLicenseParser().ParseLicenseStream(Page("<input name=\"Domain\" value=\"a.test\"><input name=\"Domain\" value=\"b.test\">"));
			});
		}
	}
}
