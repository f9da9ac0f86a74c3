using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Registration
{
	/// <summary>
	/// Shows the licence of the website (key, domain and all its values); it checks and changes nothing.
	/// </summary>
	public class LicenseInformationTask : Task
	{
		private ILicense license;

		public LicenseInformationTask(){}

		protected override void SetUp()
		{
			base.SetUp();
			this.license = (ILicense)ObjectEditor.RequireModel(typeof(ILicense));
		}

		public string Key
		{
			get { return license.Key; }
		}

		public string Domain
		{
			get { return license.Domain; }
		}

		public string DebugInformation
		{
			get { return license.ToString(); }
		}
	}
}
