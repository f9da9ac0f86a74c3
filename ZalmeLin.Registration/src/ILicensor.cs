using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Registration
{
	/// <summary>
	/// Summary description for ILicensor.
	/// </summary>
	public interface ILicensor
	{
		bool IsValid(ILicense license);

		bool IsValid(IInternetConnector internetConnector, ILicense license);
	}
}
