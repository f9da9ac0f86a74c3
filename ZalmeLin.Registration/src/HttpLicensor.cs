/*
 * Checks a license against the remote validation web service. It copies the license's fields into
 * a LicenseDTO and calls isValid at the license's own validation URL. An internet connector is
 * created only when the caller supplies none, and is then disposed here.
 */
using System;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using NLog;

namespace ZalmeLin.Registration 
{
	public class HttpLicensor : ILicensor
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(HttpLicensor));

		public HttpLicensor()
		{
			
		}

		#region ILicensor Members

		public virtual bool IsValid(ILicense license)
		{
			return IsValid(null, license);
		}

		public virtual bool IsValid(IInternetConnector internetConnector, ILicense license)
		{
			bool internetConnectorCreatedHere = false;
			bool isValid = false;
			WebReference.LicenseDTO wsLicense = null;
			WebReference.ValidationService wsVserv = null;
			
			try{
				if(internetConnector == null){
					internetConnector = InternetConnectionUtils.CreateInternetConnector();
					internetConnectorCreatedHere = true;
				}

				wsLicense = new WebReference.LicenseDTO();
				wsLicense.keyString = license.Key;
				wsLicense.primaryDomain = license.Domain;
				wsLicense.productTypeCode = license.ProductCode;
				wsLicense.signature = license.Signature;
				wsLicense.typeCode = license.Type;
				wsLicense.itemNumber = license.ItemsNumber;
				wsLicense.providerCode = license.Provider;

				wsVserv = new WebReference.ValidationService();
				wsVserv.Url = license.ValidationServerUrl;

				// Any failure, from a null license to a network or SOAP error, is logged and
				// leaves isValid false.
				isValid = wsVserv.isValid(wsLicense);
			}
			catch(Exception ex){
				Logger.ErrorException("Error check license", ex);
			}
			finally{
				// A connector passed in by the caller is left open; only one made in this call is
				// disposed.
				if(internetConnectorCreatedHere)
					internetConnector.Dispose();

			}
			return isValid;
		}

		#endregion
	}
}
