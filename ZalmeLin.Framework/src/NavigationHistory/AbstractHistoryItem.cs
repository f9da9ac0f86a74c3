namespace ZalmeLin.Framework.NavigationHistory
{
	/// <summary>
	/// One place the user has navigated to, shown by its text in the history drop-downs;
	/// Navigate goes there again.
	/// </summary>
	public abstract class AbstractHistoryItem
	{
		private string text;

		protected AbstractHistoryItem(string text)
		{
			this.text = text;
		}

		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Goes to this place; false when the navigation was refused.
		/// </summary>
		public abstract bool Navigate();

		public override string ToString()
		{
			return text;
		}
	}
}
