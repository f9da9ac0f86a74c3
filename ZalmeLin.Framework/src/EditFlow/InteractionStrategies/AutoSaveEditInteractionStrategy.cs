namespace ZalmeLin.Framework.EditFlow.InteractionStrategies
{
	/// <summary>
	/// Editing task that saves itself: leaving it for another task finishes it (validate, commit).
	/// </summary>
	public class AutoSaveEditInteractionStrategy : DefaultInteractionStrategy
	{
		public AutoSaveEditInteractionStrategy(ITask task) : base(task)
		{
		}

		public override bool CanDeActivate(ITask nextActiveTask)
		{
			if (!Task.IsAlive || IsNextTaskChild(nextActiveTask))
			{
				return true;
			}
			Task.Finish();
			return !Task.IsAlive;
		}
	}
}
