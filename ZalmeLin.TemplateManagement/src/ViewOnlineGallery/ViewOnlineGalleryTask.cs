using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.TemplateManagement.ViewOnlineGallery
{
	/// <summary>
	/// The task that shows the online template gallery.
	/// </summary>
	public class ViewOnlineGalleryTask : Task
	{
        public static readonly string URLToUniWebsite = "http://www.vendor.example";

		#region Task implementation

		protected override void SetUp()
		{
			base.SetUp();
			TaskTitle = ResourceCollection.RequireString("#title");
		}
		
		#endregion
	}
}
