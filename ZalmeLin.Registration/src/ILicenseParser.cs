
/*
 * Turns raw licence text into an ILicense object.
 */
namespace ZalmeLin.Registration
{
	public interface ILicenseParser
	{
		ILicense ParseLicenseStream(string licenseStream);
	}
}
