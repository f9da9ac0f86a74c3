/*
 * The top page of a website, whose path is always "index". Setting OwnerWebsite moves the page's
 * subscription to the website's ResetWebsitePreview event. When that event fires, the whole page
 * tree is traversed and every page is marked as changed, so all previews are generated again.
 */
using System;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.WebsiteManagement
{	
	public class RootWebpage : Webpage, IRootWebpage
	{		
		public static readonly string DefaultWebpagePath = "index";

		#region Ctor
		public RootWebpage()
		{		
		}

		#endregion

		#region	Relations

		[ParentEntity]
		public virtual Website OwnerWebsite
		{
			set	{ 
				// Assigning the same website again returns early. This avoids a second
				// subscription and a needless UpdateParentDepends.
				if (Website == value) return;				

				if (Website != null)
				{
					// The handler is detached from the old website first, so a reset there no
					// longer reaches this page.
					Website.ResetWebsitePreview -= new EventHandler (website_ResetedWebsitePreview);
				}
				
				SetWebsite(value);

				if (Website != null)
				{
					Website.ResetWebsitePreview += new EventHandler (website_ResetedWebsitePreview);
				}
				// This runs after the website and event wiring are updated, so dependents see the
				// new owner.
				UpdateParentDepends ();
			}
			get { return (Website)Website; }			
		}
		#endregion

		#region	Public
		public override string Path
		{
			get { return DefaultWebpagePath; }
		}

		protected override Website FindWebsite()
		{
			return (Website)Website;
		}
		#endregion

		private void website_ResetedWebsitePreview(object sender, EventArgs e)
		{
			// Traverse walks this page and its descendants, marking each one's content as changed.
			Traverse (new ForceWebpageContentChanged ());
		}
	}
}
