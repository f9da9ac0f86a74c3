/*
 * Creates licenses from captured license text through a single shared factory. CreateLicense asks
 * LicenseParserMapper for the parser that matches the version, then runs it. Parse failures are
 * logged with the text's length and rethrown as LicenseInstantiationException. Errors from
 * choosing the parser happen before the try block and pass through unwrapped.
 */
using System;
using ZalmeLin.Framework;
using System.Xml.Serialization;
using ZalmeLin.Framework.CommonUtils;
using NLog;

namespace ZalmeLin.Registration
{
	public class LicenseFactory
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(LicenseFactory));

		private static LicenseFactory singletonInstance = null;

		public static LicenseFactory GetInstance()
		{
			if(singletonInstance == null)
			{
				singletonInstance = new LicenseFactory();
			}

			return singletonInstance;
		}

		private LicenseFactory()
		{
		
		}

		public ILicense CreateLicense(string licenseStream, string licenseVersion)
		{
			ILicenseParser parser = GetParser(licenseVersion);

			try
			{
				return parser.ParseLicenseStream(licenseStream);
			}
			catch(Exception ex)
			{
				Logger.WarnException("CreateLicense Failed", ex);
				Logger.Warn("LicenseStream length {0}", licenseStream == null ? 0 : licenseStream.Length);
				throw new LicenseInstantiationException(ex);
			}
		}

		#region Helpers
		private ILicenseParser GetParser(string licenseVersion)
		{
			return LicenseParserMapper.GetInstance().GetLicenseParserInstance(licenseVersion);
		}

		#endregion Helpers
	}
}
