/*
 * Carries the page involved in a frame's page change.
 */
using System;

namespace ZalmeLin.Framework.Navigation
{
	public class FrameEventArgs : EventArgs
	{
		private IPage page;

		public FrameEventArgs(IPage page)
		{
			this.page = page;
		}
		
		public IPage Page { get { return page;} }
	}
}
