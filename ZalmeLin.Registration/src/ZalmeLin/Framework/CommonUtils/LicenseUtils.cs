/*
 * Static entry point for finding and checking the current licence. Every lookup goes through
 * FindLicenseHandler, which the host must set first. Validation results are cached in
 * validatedLicense by reference, so a licence that passed once, or is new, skips the HTTP check.
 * RequireValidLicense and CheckLicense throw PlannedException when nothing valid is found, while
 * GetLicense falls back to NullLicense.
 */
using System;
using ZalmeLin.Registration;
using NLog;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Summary description for LicenseUtils.
	/// </summary>
	public class LicenseUtils
	{
		public static FindLicenseEventHandler FindLicenseHandler;
		public static readonly bool checkLicense = true;
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(LicenseUtils));

		public static ILicense RequireValidLicense()
		{
			return RequireValidLicense(null);
		}

  		/// <summary>
  		/// The first lookup allows registration. If that licence fails validation, a second lookup
  		/// marks the old one invalid and disallows registration, and its result must also pass
  		/// validation. A null first result gets no retry.
  		/// </summary>
  		public static ILicense RequireValidLicense(IInternetConnector internetConnector)
		{
			string info;

			ILicense license = null;
			license = FindCurrentLicense(false, true);
			Logger.Debug("FindLicense perfomed. License {0}", license);

			if(license != null)
			{
				if(!IsValidLicense(internetConnector, license, out info))
				{
					Logger.Info("Validate License Failed. Message {0}.", info); 					
					Logger.Info("Try to get new license");
					license = FindCurrentLicense(true, false);
					if(license == null || !IsValidLicense(internetConnector, license, out info))
					{
						license = null;
					}
					Logger.Info("FindLicense perfomed. License {0}", license);
				}
				else
				{
					Logger.Info("Validate License succeed. Message {0}.", info);
				}
			}
			
			// A licence that passed validation is still rejected here when its own IsValid is
			// false.
			if(license == null || !license.IsValid)
			{
				throw new PlannedException("valid_license_not_found");
			}
			
			return license;
		}

		/// <summary>
		/// Unlike RequireValidLicense, this does one lookup, with registration off and no retry.
		/// </summary>
		public static ILicense CheckLicense(IInternetConnector internetConnector)
		{
			string info;

			ILicense license = null;
			license = FindCurrentLicense(false, false);
			Logger.Debug("FindLicense perfomed. License {0}", license);

			if(license != null)
			{
				if(!IsValidLicense(internetConnector, license, out info))
				{
					license = null;
				}
			}
			
			if(license == null || !license.IsValid)
			{
				throw new PlannedException("valid_license_not_found");
			}
			
			return license;
		}

		private static ILicense FindCurrentLicense(bool oldLicesneIsInvalid, bool runRegistrationIfRequired)
		{
			Logger.Info("RequireValidLicense");
			FindLicenseEventArgs args = new FindLicenseEventArgs(oldLicesneIsInvalid, runRegistrationIfRequired);
			if(FindLicenseHandler == null)
			{
				throw new NullReferenceException("FindLicenseHandler is null in LicenseUtils.");
			}
			FindLicenseHandler(typeof(LicenseUtils), args);
			return args.License;
		}

		public static ILicense GetLicense()
		{
			// Any exception, including a missing handler, is logged and turned into
			// NullLicense.Instance, so callers get no exception.
			try
			{
				ILicense license = FindCurrentLicense(false, false);
				return license == null ? NullLicense.Instance : license;
			}
			catch(Exception ex)
			{
				Logger.WarnException("GetLicense Failed", ex);
				return NullLicense.Instance;
			}
		}
		
		/// <summary>
		/// Holds the last licence accepted by IsValidLicense. The comparison with it is by
		/// reference, so a clone of the same licence is checked again.
		/// </summary>
		public static ILicense validatedLicense = null;

		protected static bool IsValidLicense(IInternetConnector internetConnector,
			ILicense license, 
			out string message)
		{
			Logger.Info("Validate License");
			// A new licence is cached before the check, so the comparison below accepts it without
			// contacting the server.
			if(license.IsNew)
			{
				Logger.Info("License is new.");
				validatedLicense = license;
			}

			if(validatedLicense == license && validatedLicense != null)
			{
				message = "license_skip_validation";
				Logger.Info("Skip validation. It is not necessary.");
				return true;
			}

			if(!checkLicense)
			{
				message = "license_checking_skipped";
				return true;
			}
			// Only a successful check updates the cache. A failure returns false with a message
			// key and leaves the previously cached licence in place.
			ILicensor licensor = new HttpLicensor();
			bool isValid = licensor.IsValid(license);

			message = isValid ? String.Empty : "#licese_check_license_failed";
			if(isValid)
			{
				LicenseUtils.validatedLicense = license;
			}
			return isValid;
		}

        // license changing event
        private static System.EventHandler licenseChanged;
        public static void ChangeLicenseEvent()
        {
            if (licenseChanged != null)
            {
                licenseChanged(null, new EventArgs());
            }
        }

        public static event System.EventHandler LicenseChangedHandler
        {
            // Synchronized on static accessors locks on the LicenseUtils type, so concurrent
            // subscribe and unsubscribe calls do not lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                licenseChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                licenseChanged -= value;
            }
        }
	}
}
