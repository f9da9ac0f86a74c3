/*
 * Checks that the PayPal set-up task refuses to start when the licence check fails. A stub licence
 * server is started locally, and a licence pointing at its validation URL is injected through
 * LicenseUtils.FindLicenseHandler. Starting the task under a fresh root task must then throw a
 * PlannedException carrying the valid_license_not_found resource text.
 */
using System;
using Xunit;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.SecureServiceProviders;
using ZalmeLin.Registration;
using ZalmeLin.Tests.Integration;

namespace ZalmeLin.Tests.ProductCatalogue
{
	/// <summary>
	/// The payment provider's automatic set-up needs a valid licence: behind the refusing licence
	/// server it stops before it starts.
	/// </summary>
	[Collection("EditFlow")]
	public class PaymentProviderTests : IDisposable
	{
		private CatalogueTests blank = new CatalogueTests();

		public void Dispose()
		{
			blank.Dispose();
		}

		[Fact]
		public void PayPalSetUpStopsWithoutAValidLicence()
		{
			using (LocalServer server = new LocalServer("{0} {1}", LocalServer.FindRepositoryFile("stubs/servers/licence_server.py")))
			{
				// The validation URL is built from the port the LocalServer reports, so the
				// licence is validated against the stub started just above.
				ILicense license = new License("1.0", "K-1", "shop.test", "signature", "http://127.0.0.1:" + server.Port + "/ls/ws/Validation",
					"provider", "product", "type", new HostingInformation(), new WebsiteStatistics(), false);
				// FindLicenseHandler is static, so it is reset in the finally block; otherwise
				// later tests in the shared EditFlow collection would still find this licence.
				LicenseUtils.FindLicenseHandler = delegate(object sender, FindLicenseEventArgs e) { e.License = license; };
				RootTask root = TaskFlowTests.StartRootTask();
				try
				{
					SSPPayPalEntity payPal = new SSPPayPalEntity();
					payPal.Email = "shop@example.com";
					SSPPayPalIntegratorTask setUp = new SSPPayPalIntegratorTask();

					PlannedException refused = Assert.Throws<PlannedException>(delegate { setUp.Start(root.CreateChildTaskContext(setUp, payPal)); });

					Assert.Equal(ResourceMgr.GetRS(typeof(LicenseUtils), "valid_license_not_found"), refused.Message);
				}
				finally
				{
					LicenseUtils.FindLicenseHandler = null;
					root.Cancel();
				}
			}
		}
	}
}
