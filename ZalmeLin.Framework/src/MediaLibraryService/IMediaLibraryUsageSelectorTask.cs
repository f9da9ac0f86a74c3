/*
 * Declares a usage selector task that raises AfterSuccessSelect and can check that the selection
 * is not empty.
 */
using System;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaLibraryUsageSelectorTask : ITask{
		event EventHandler AfterSuccessSelect;
		void ValidateNotEmptySelection();
	}
}
