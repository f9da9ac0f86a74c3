/*
 * Declares a page hosted in a parent frame that holds inner frames and a control. It has enter and
 * leave checks, Dispose, EnsureVisible, and load and unload events.
 */
using System;

namespace ZalmeLin.Framework.Navigation{
	public interface IPage{
		string Name {get; set;}
		IFrame ParentFrame {get; set;}
		IFrameCollection InnerFrames {get;}
		System.Windows.Forms.Control Control {get;}
		IExplorer Explorer {get;}
		
		bool CanLeave();
		bool CanEnter();

		void Dispose();

		void EnsureVisible();

		event EventHandler PageLoaded;
		event EventHandler PageUnloaded;
	}
}
