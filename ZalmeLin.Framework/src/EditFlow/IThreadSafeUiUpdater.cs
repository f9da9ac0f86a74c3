/*
 * Declares UI-thread call marshalling: Invoke runs a delegate with a sender and event args.
 */
using System;

namespace ZalmeLin.Framework.EditFlow
{
	public interface IThreadSafeUiUpdater{
		void Invoke(Delegate method, object sender, EventArgs e);
		bool IsUiSafeCall(object sender);
	}
}
