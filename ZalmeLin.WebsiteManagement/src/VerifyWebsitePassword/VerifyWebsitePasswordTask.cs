/*
 * Asks for the website's password when a protected website is opened (Website.CheckPassword runs
 * it modally). Done passes only when the entered password matches the stored one; Cancel makes
 * the opening fail.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Password;

namespace ZalmeLin.WebsiteManagement.VerifyWebsitePassword
{
	public class VerifyWebsitePasswordTask : Task
	{
		private Password websitePassword = null;
		private string password = string.Empty;

		public VerifyWebsitePasswordTask()
		{
		}

		public Password WebsitePassword
		{
			get { return websitePassword; }
			set { websitePassword = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public override void Validate()
		{
			base.Validate();
			if (websitePassword != null && !websitePassword.ValidateInput(password))
			{
				throw new ValidationException(ResourceCollection.RequireString("#website_password_invalid"));
			}
		}
	}
}
