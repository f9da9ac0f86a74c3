/*
 * Describes Webpage objects to bound lists and trees: the page name as text, its Parent as the
 * parent object, an icon index from WebsiteResources, and its children.
 */
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor
{
	/// <summary>
	/// Summary description for WebpageRender.
	/// </summary>
	public class WebpageRender : ControlRender
	{
		public override string GetText(object obj)
		{
			Webpage webpage = (Webpage) obj;
			return webpage.Name;
		}

		public override IEnumerable GetChildren(object obj)
		{
			// Developer mode shows every child page; otherwise only LocalUserVisibleChildren are
			// returned.
			if (Website.DeveloperMode)
			{
				return ((Webpage)obj).Children;
			}
			else
			{
				return ((Webpage)obj).Children.LocalUserVisibleChildren;
			}
		}

		public override object GetParentObject(object obj)
		{
			Webpage webpage = (Webpage) obj;
			return webpage.Parent;
		}

		public override int GetImageIndex(object obj)
		{
			Webpage webpage = (Webpage) obj;
			return GetWebpageImageIndex(webpage);
		}


		protected int GetWebpageImageIndex(Webpage page)
		{
			return WebsiteResources.Instance.GetWebpageImageIndex(page);
		}


	}
}
