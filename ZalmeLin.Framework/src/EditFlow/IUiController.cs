/*
 * Declares a disposable controller raising UpdateModel and UpdateControls events.
 */
using System;

namespace ZalmeLin.Framework.EditFlow{
	public interface IUiController : IDisposable{
		event EventHandler UpdateModel;
		event EventHandler UpdateControls;
	}
}
