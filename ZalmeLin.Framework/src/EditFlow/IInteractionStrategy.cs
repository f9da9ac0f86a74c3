using System;

namespace ZalmeLin.Framework.EditFlow{
	public interface IInteractionStrategy{
		event EventHandler TaskActivated;
		event EventHandler TaskDeActivated;

		/// <summary>
		/// Is ui situated over another, visible task 'user' ui.
		/// If true, ui doesn't need an activation.
		/// </summary>
		bool IsUiActivated{get;}

		void AfterActivate();

		/// <summary>
		/// Corrects user interface before task deactivation.
		/// </summary>
		void BeforeDeActivate(ITask nextActiveTask);
		bool CanDeActivate(ITask nextActiveTask);
	}
}
