using System;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Edits an "Edit Box" option: its name and default text.
	/// </summary>
	public class TextOptionEditorTask : OptionEditorTask
	{
		public TextOptionEditorTask()
		{
		}

		protected TextOptionEntity TypeText
		{
			get { return (TextOptionEntity)this.ProductOptionValueEntity; }
		}

		public string DefaultText
		{
			get { return TypeText.DefaultText; }
			set { TypeText.DefaultText = value; }
		}
	}
}
