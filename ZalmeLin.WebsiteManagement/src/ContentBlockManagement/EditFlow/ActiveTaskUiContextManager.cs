/*
 * Tracks one active TaskUiContext and raises RightPartChanged when the active context is replaced
 * or fires Installed. Active unsubscribes from the previous context before subscribing to the new
 * one, so only the current context's Installed reaches the handler. RightPart returns that
 * context's Right part, or null when there is no context or no task UI.
 */
#region

using System;
using ZalmeLin.Framework.EditFlow;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow
{
	public class ActiveTaskUiContextManager
	{
		public ActiveTaskUiContextManager()
		{
		}

		public event EventHandler RightPartChanged;

		TaskUiContext activeTaskUiContext;

		public void Active(TaskUiContext taskUiContext)
		{
			if (activeTaskUiContext != null)
			{
				activeTaskUiContext.Installed -= activeTaskUiContext_Installed;
			}

			this.activeTaskUiContext = taskUiContext;
			if (activeTaskUiContext != null)
			{
				activeTaskUiContext.Installed += activeTaskUiContext_Installed;
			}

			NotifyRightPartChanged();
		}

		private void NotifyRightPartChanged()
		{
			if (RightPartChanged != null)
			{
				RightPartChanged(this, EventArgs.Empty);
			}
		}

		public IUiPart RightPart
		{
			get
			{
				if (activeTaskUiContext == null)
				{
					return null;
				}
				if (activeTaskUiContext.TaskUi == null)
				{
					return null;
				}

				return activeTaskUiContext.TaskUi.Parts[TaskUiPartName.Right];
			}
		}

		private void activeTaskUiContext_Installed(object sender, EventArgs e)
		{
			NotifyRightPartChanged();
		}
	}
}
