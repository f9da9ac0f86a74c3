/*
 * Turns the HTML page captured at the end of registration into a License. ParseLicenseStream first
 * resets the per-call state and builds an XHTML document from the text. ParseControls then copies
 * every named input element into a name-to-value table, and each license field is read from that
 * table by GetControlValue. Because the document and the table live in instance fields, one parser
 * instance should not run two parses at once. The license gets version 1.0, is flagged as new, and
 * carries hosting and statistics objects built from the same table.
 */
using System;
using System.Collections;
using System.Xml;

using System.Resources;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Registration;

namespace ZalmeLin.Registration 
{
	/// <summary>
	/// Summary description for HtmlLicenseParser.
	/// </summary>
	public class HtmlLicenseParser : ILicenseParser
	{
		private static readonly string HttpPrefix = "http://";
		private static readonly string LicenseKeyControlId = "LicenseKey";
		private static readonly string LicenseDomainControlId = "Domain";
		private static readonly string FtpServerControlId = "FTPServer";
		private static readonly string FtpUserControlId = "FTPUserName";
		private static readonly string FtpPasswordControlId = "FTPPassword";
		private static readonly string LicenseSignatureControlId = "LicenseSignature";
		private static readonly string LicenseValidationServerUrlControlId = "LSUrl";
		private static readonly string LicenseProviderControlId = "LSProvider";
		private static readonly string LicenseProductCodeControlId = "LSProduct";
		private static readonly string LicenseTypeControlId = "LSType";
		private static readonly string LicenseVersion = "1.0";

		private static readonly string ControlTagName = "input";
		private static readonly string ControlIdAttributeName = "name";
		private static readonly string ControlValueAttributeName = "value";

		private static readonly string HtmlDirectoryControlId = "HTMLRoot";
		private static readonly string CartClassNameControlId = "CommerceCartClassName";
		private static readonly string CommerceEngineContextControlId = "CommerceEngineContext";
		private static readonly string CommerceStockItemFactoryControlId = "CommerceDBXMLStockItemFactory";

		private XmlDocument licenseDoc;

		/// <summary>
		/// Maps each input element's name attribute to its value; it is rebuilt on every
		/// ParseLicenseStream call.
		/// </summary>
		private Hashtable idToControlValue;

		public HtmlLicenseParser()
		{
		}


		private void ParseControls()
		{
			XmlNodeList controls = this.licenseDoc.GetElementsByTagName(ControlTagName);

			// Every input element is read, wherever it sits in the page.
			foreach(XmlElement control in controls){
				string id = control.GetAttribute(ControlIdAttributeName);

				// Inputs without a name cannot be looked up later, so they are skipped.
				if(string.IsNullOrEmpty(id)) continue;

				// With the attribute-name constant non-empty, the value attribute is read;
				// GetAttribute gives an empty string when that attribute is missing.
				string value = (ControlValueAttributeName != "") ? control.GetAttribute(ControlValueAttributeName): control.InnerText;

				// Hashtable.Add throws on a repeated name, so two inputs with the same name make
				// the whole parse fail.
				idToControlValue.Add(id, value);
			}
			
		}

		#region ILicenseParser Members

		public ILicense ParseLicenseStream(string licenseStream)
		{
			licenseDoc = null;
			this.idToControlValue = new Hashtable();

			licenseDoc = XmlUtils.CreateXHtml(licenseStream);
			ParseControls();

			string key = GetControlValue(LicenseKeyControlId);
			string domainWithHttp = GetControlValue(LicenseDomainControlId);
			// Domain is the only required field. A missing Domain input aborts the parse with the
			// page text in the message, while any other missing input simply becomes null.
			if(domainWithHttp == null)
			{
				throw new Exception("Invalid license stream \n" + licenseStream + "\n");
			}

			string domain = domainWithHttp;
			if(domain.StartsWith(HttpPrefix))
			{
				domain =domain.Substring(HttpPrefix.Length);
			}

			string signature= GetControlValue(LicenseSignatureControlId);

			string valServUrl = GetControlValue(LicenseValidationServerUrlControlId);
			string provider = GetControlValue(LicenseProviderControlId);
			string product = GetControlValue(LicenseProductCodeControlId);
			string type = GetControlValue(LicenseTypeControlId);

			string ftpServer = GetControlValue(FtpServerControlId);
			string ftpUser = GetControlValue(FtpUserControlId);
			string ftpPassword = GetControlValue(FtpPasswordControlId);

			string htmlDirectory = GetControlValue(HtmlDirectoryControlId);
			string cartClassName = GetControlValue(CartClassNameControlId);

			string ceContext = GetControlValue(CommerceEngineContextControlId);
			string stockItemFactory = GetControlValue(CommerceStockItemFactoryControlId);

			string statsUrl = GetControlValue(WebsiteStatistics.ResponseStatsUrl);
			string statsId = GetControlValue(WebsiteStatistics.ResponseSiteId);

			string statsUserName = GetControlValue(WebsiteStatistics.ResponseUserName);
			string statsPassword = GetControlValue(WebsiteStatistics.ResponsePassword);
			
			// The page carries no server parameters or tree, so empty tables and a plain new
			// object are passed on.
			Hashtable webServerParameters = new Hashtable();
			Hashtable ftpServerParameters = new Hashtable();
			object tree = new object();

			HostingInformation hostingInfo = new HostingInformation(ftpServer, ftpUser, ftpPassword, htmlDirectory, cartClassName, ceContext, stockItemFactory, webServerParameters, ftpServerParameters, tree);
			WebsiteStatistics statistics = new WebsiteStatistics(statsUrl, statsId, statsUserName, statsPassword);

			License license = new License(LicenseVersion, key, domain, signature, valServUrl, provider, product, type, hostingInfo, statistics, true);

			return license;
		}

		#endregion

		#region Helpers

		private string GetControlValue(string id)
		{
			// The Hashtable indexer returns null for an absent name, which is how missing inputs
			// reach the license as null.
			return (string)this.idToControlValue[id];
		}

		#endregion
	}
}
