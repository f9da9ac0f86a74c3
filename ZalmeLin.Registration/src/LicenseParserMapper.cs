/*
 * Process-wide map from licence version to a parser object that reflection creates from a class
 * name. The first GetInstance call builds the map and registers the default parser under
 * HtmlRegistrator.LicenseVersion.
 */
using System.Collections;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Registration
{
	public class LicenseParserMapper
	{
		public static readonly string DefaultParserClassName = "ZalmeLin.Registration.HtmlLicenseParser";

		public static LicenseParserMapper GetInstance()
		{
			if(singletonInstance == null)
			{
				singletonInstance = new LicenseParserMapper();
				singletonInstance.RegisterLicenseParser(HtmlRegistrator.LicenseVersion, DefaultParserClassName);
			}
			return singletonInstance;
		}

		private Hashtable versionToParser = new Hashtable();

		private LicenseParserMapper(){}

		public void RegisterLicenseParser(string licenseVersion, string licenseParserClassName)
		{
			ILicenseParser parser = (ILicenseParser)ReflectionUtils.CreateObject(licenseParserClassName, typeof(ILicenseParser));
			// Hashtable.Add throws when the version is already registered, so an existing parser
			// is never replaced.
			versionToParser.Add(licenseVersion, parser);
		}
		
		public ILicenseParser GetLicenseParserInstance(string licenseVersion)
		{
			ILicenseParser parser = (ILicenseParser)versionToParser[licenseVersion];
			// The Hashtable indexer yields null for an unknown version, which becomes a
			// NoParserFoundException.
			if(parser == null)
			{
				throw new NoParserFoundException(licenseVersion);
			}
			return parser;
		}
		
		private static LicenseParserMapper singletonInstance = null;
	}
}
