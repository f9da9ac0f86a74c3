/*
 * Carries a page, its parent and an integer index to event handlers; all three are set once in the
 * constructor and exposed read-only.
 */
using System;

namespace ZalmeLin.TemplateManagement.Cms
{
	public class WebpageEventArgs : EventArgs
	{
		private IWebpage page;
		private IWebpage parent;
		private int index;

		public WebpageEventArgs(IWebpage page, IWebpage parent, int index)
		{
			this.page=page;
			this.parent=parent;
			this.index = index;
		}
		public IWebpage Page
		{
			get{ return page;}
		}
		public IWebpage Parent
		{
			get{ return parent; }
		}
		public int Index
		{
			get{return index;}
		}
	}
}
