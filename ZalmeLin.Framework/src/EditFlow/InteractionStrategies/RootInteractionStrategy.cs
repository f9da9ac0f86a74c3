namespace ZalmeLin.Framework.EditFlow.InteractionStrategies
{
	/// <summary>
	/// The root task: its TaskUi is installed into the main window the first time it is
	/// activated and stays there.
	/// </summary>
	public class RootInteractionStrategy : DefaultInteractionStrategy
	{
		public RootInteractionStrategy(ITask task) : base(task)
		{
		}
	}
}
