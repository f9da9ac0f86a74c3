/*
 * Implements registration by showing the browser registration form modally. When the form closes
 * with OK, its captured page is turned into a license through LicenseFactory at version 1.0.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.NetworkSupport;
using ZalmeLin.Framework;

namespace ZalmeLin.Registration 
{
	public class HtmlRegistrator : IRegistrator
	{

		public static readonly string LicenseVersion = "1.0";

		#region IRegistrator Members

		public virtual ILicense Register()
		{
			HtmlRegistrationForm form = new HtmlRegistrationForm();

			return ShowRegistrationForm(form);
		}

		public virtual ILicense Register(string key)
		{
			HtmlRegistrationForm form = new HtmlRegistrationForm(key);

			return ShowRegistrationForm(form);
		}

		#endregion

		#region Helpers

		private ILicense ShowRegistrationForm(HtmlRegistrationForm form)
		{
			if(form.ShowDialogUnderTopFrame()==DialogResult.OK)
			{
				return LicenseFactory.GetInstance().CreateLicense(
					form.LicenseDocument, LicenseVersion);
			}
			else
			{
				// Any close other than OK, including a user-confirmed exit, yields null rather
				// than a license.
				return null;
			}

		}
		#endregion

	}
}
