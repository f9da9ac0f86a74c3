/*
 * A list entity of strings; WebpageDescription reads each entry as a child pattern name.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{
	public class ChildrenWebpageDescriptionList : ListEntityObject
	{
		public ChildrenWebpageDescriptionList() : base(typeof(string), false)
		{
		}
	}
}
