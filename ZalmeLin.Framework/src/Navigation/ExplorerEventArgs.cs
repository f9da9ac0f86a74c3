/*
 * Carries the frame a navigation targets and the page it navigated to, both fixed at construction.
 */
using System;

namespace ZalmeLin.Framework.Navigation
{
	public class ExplorerEventArgs : EventArgs
	{
		
		private IFrame targetFrame;
		
		private IPage navigatedPage;

		public ExplorerEventArgs(IFrame targetFrame, IPage navigatedPage)
		{
			this.targetFrame = targetFrame;
			this.navigatedPage = navigatedPage;
		}

		public IFrame TargetFrame { get { return targetFrame;} }

		public IPage NavigatedPage { get { return navigatedPage;} }

	}
}
