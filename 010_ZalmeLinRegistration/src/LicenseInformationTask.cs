using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Registration
{
	public class LicenseInformationTask : Task
	{
		public LicenseInformationTask(){}
	}
}
