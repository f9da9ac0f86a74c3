using System;

namespace ZalmeLin.Framework.Navigation{
	public interface IFrame{
		string Name {get; set;}
		IPage InnerPage {get; set;}
		IPage OuterPage {get; set;}
		System.Windows.Forms.Control Control {get;}
		IExplorer Explorer {get;}
		void EnsureVisible(IPage sender);

		/// <summary>
		/// The FramePath of specified subframe.
		/// i.e. if this is subframe it returns this name since parent.
		/// </summary>
		string Path{get;}
		bool CanLeave();
		bool CanEnter();

		event FrameEventHandler BeforeInnerPageChanged;
		event FrameEventHandler AfterInnerPageChanged;
		event EventHandler		VisibleEnsured;
	}
}
