/*
 * Starts the stub licence server and points a licence's validation URL at its port. The licence is
 * injected through the static FindLicenseHandler, so RequireValidLicense validates against the
 * stub. The refusal must come as a PlannedException with the valid_license_not_found text, and the
 * handler is cleared in finally so later tests do not find it.
 */
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Registration;
using ZalmeLin.Tests.Integration;

namespace ZalmeLin.Tests.Registration
{
	public class LicenceCheckTests
	{
		[Fact]
		public void LicenceOfAWebsiteIsValidatedAgainstTheServerAndRefused()
		{
			using (LocalServer server = new LocalServer("{0} {1}", LocalServer.FindRepositoryFile("stubs/servers/licence_server.py")))
			{
				ILicense license = new License("1.0", "K-1", "shop.test", "signature", "http://127.0.0.1:" + server.Port + "/ls/ws/Validation",
					"provider", "product", "type", new HostingInformation(), new WebsiteStatistics(), false);
				LicenseUtils.FindLicenseHandler = delegate(object sender, FindLicenseEventArgs e) { e.License = license; };
				try
				{
					PlannedException refused = Assert.Throws<PlannedException>(delegate { LicenseUtils.RequireValidLicense(); });

					Assert.Equal(ResourceMgr.GetRS(typeof(LicenseUtils), "valid_license_not_found"), refused.Message);
				}
				finally
				{
					LicenseUtils.FindLicenseHandler = null;
				}
			}
		}
	}
}
