/*
 * First step of the product option wizard. It holds the chosen OptionType, which starts as
 * Checkbox, and a new ProductOption. Next inserts that option, then passes it with the type to the
 * parent task, which must be a ProductOptionWizzardTask or the cast throws.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class ChooseOptionEditorTask : Task
	{
		private System.ComponentModel.Container components = null;
		private OptionType optionType = OptionType.Checkbox;

		private ProductOption productOption = new ProductOption();

		public ChooseOptionEditorTask(System.ComponentModel.IContainer container)
		{
			// Adding the task to the container ties its disposal to that container.
			container.Add(this);
			InitializeComponent();
		}

		public ChooseOptionEditorTask()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			TaskTitle = "";
		}

		public OptionType OptionType
		{
			get
			{
				return optionType;
			}

			set
			{
				optionType = value;
			}
		}

		public void Next()
		{
			productOption.Insert();
			((ProductOptionWizzardTask)Context.ParentTask).ChooseOption(productOption, optionType);
		}
	}
}
