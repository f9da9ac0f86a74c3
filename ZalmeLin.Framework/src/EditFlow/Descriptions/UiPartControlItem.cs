namespace ZalmeLin.Framework.EditFlow.Descriptions
{
	/// <summary>
	/// Describes one ui part of a task: its key (a TaskUiPartName) and the class of its UiPart.
	/// </summary>
	public class UiPartControlItem : ControlItem
	{
		private string partClassName = string.Empty;

		public UiPartControlItem()
		{
		}

		public string PartClassName
		{
			get { return partClassName; }
			set { partClassName = value; }
		}
	}
}
