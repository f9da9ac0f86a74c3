/*
 * Renames the website (the website editor's "Rename Website"): the new name is kept by the task
 * until Validate accepts it, and Commit sets it on the website and saves it.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.ChangeWebsiteName
{
	public class ChangeWebsiteNameTask : Task
	{
		private Website website;
		private string websiteName = string.Empty;

		public ChangeWebsiteNameTask()
		{
			TaskTitle = "Rename Website";
		}

		protected override void SetUp()
		{
			base.SetUp();
			this.website = (Website)ObjectEditor.RequireModel(typeof(Website));
			this.websiteName = website.Name;
		}

		public string WebsiteName
		{
			get { return websiteName; }
			set { websiteName = value; }
		}

		public override void Validate()
		{
			if (StringUtils.IsEmpty(WebsiteName) || WebsiteName.Trim() == string.Empty)
			{
				throw new ValidationException("Website name is required");
			}
			base.Validate();
		}

		protected override void Commit()
		{
			base.Commit();
			website.Name = WebsiteName.Trim();
			website.Save();
		}
	}
}
