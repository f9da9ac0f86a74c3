/*
 * A list of ContentBlockDescription entries that hands them its owning page description's
 * template, which each entry reads through its List. The owner is fixed at construction.
 */
using System.IO.IsolatedStorage;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{
	public class ContentBlockDescriptionCollection : ListEntityObject
	{
		private WebpageDescription owner;
		
		public ContentBlockDescriptionCollection(WebpageDescription owner) : base(typeof(ContentBlockDescription), false)
		{
			this.owner = owner;
		}

		public ITemplate Template
		{
			get
			{
				return this.owner.Template;
			}
		}
	}
}
