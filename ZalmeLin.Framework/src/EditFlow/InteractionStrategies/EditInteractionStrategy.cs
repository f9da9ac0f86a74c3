namespace ZalmeLin.Framework.EditFlow.InteractionStrategies
{
	/// <summary>
	/// Editing task (create, edit, delete): it may hand the activation to its own children, but
	/// leaving it for another task first asks it to close (save or discard the changes).
	/// </summary>
	public class EditInteractionStrategy : DefaultInteractionStrategy
	{
		public EditInteractionStrategy(ITask task) : base(task)
		{
		}

		public override bool CanDeActivate(ITask nextActiveTask)
		{
			if (!Task.IsAlive || IsNextTaskChild(nextActiveTask) || Task.IsModal)
			{
				return true;
			}
			return Task.QueryClose();
		}
	}
}
