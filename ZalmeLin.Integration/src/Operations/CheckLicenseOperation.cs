using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.SynchronizeService;

namespace ZalmeLin.Integration.Operations
{
	/// <summary>
	/// Publishing goes on only with a valid licence: the check runs before any other step.
	/// </summary>
	public class CheckLicenseOperation : AbstractUploadOperation
	{
		public CheckLicenseOperation(IUploadOperationManager manager, string title, string message, double weight)
			: base(manager, title, message, weight)
		{
		}

		public override void CheckConditions()
		{
			LicenseUtils.RequireValidLicense((IInternetConnector)PropertyBag["IInternetConnector"]);
		}

		protected override void PerformOperation()
		{
			NotifyProgress(DisplayName, 1.0);
		}
	}
}
