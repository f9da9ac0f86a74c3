using System;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Modal wizard of the product editor that adds or edits one product option. A new option
	/// starts with the choice of its type, then the editor of that type; an existing option goes
	/// straight to its editor. The wizard ends with the option editor.
	/// </summary>
	public class ProductOptionWizzardTask : Task
	{
		private Product ownerProduct = null;
		private ProductOption productOption = null;
		private OptionEditorTask optionEditorTask = null;

		public ProductOptionWizzardTask()
		{
		}

		#region Properties

		/// <summary>
		/// The product the option belongs to.
		/// </summary>
		public Product OwnerProduct
		{
			get { return ownerProduct; }
			set { ownerProduct = value; }
		}

		/// <summary>
		/// The option added or edited.
		/// </summary>
		public ProductOption ProductOption
		{
			get { return productOption; }
		}

		#endregion

		protected override void SetUp()
		{
			base.SetUp();
			ProductOption editedOption = ObjectEditor.Model as ProductOption;
			if (editedOption == null)
			{
				AddPostponedChildren(new ChooseOptionEditorTask(), null);
			}
			else
			{
				// an option is edited as a copy, which its caller copies back on OK
				productOption = new ProductOption();
				editedOption.CopyTo(productOption);
				optionEditorTask = CreateOptionEditorTask();
				AddPostponedChildren(optionEditorTask, productOption, TaskAction.Edit);
			}
		}

		/// <summary>
		/// The first step, started with the wizard, shows in it at once.
		/// </summary>
		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);
			foreach (ITask child in Children)
			{
				child.Activate();
			}
		}

		/// <summary>
		/// Called by the type choice: the new option gets the chosen type and its editor starts.
		/// </summary>
		public void ChooseOption(ProductOption newOption, OptionType optionType)
		{
			productOption = newOption;
			productOption.ProductId = ownerProduct.Id;
			productOption.TypeOfOption = optionType;

			optionEditorTask = CreateOptionEditorTask();
			optionEditorTask.Start(CreateChildTaskContext(optionEditorTask, productOption, TaskAction.Create));
		}

		private OptionEditorTask CreateOptionEditorTask()
		{
			OptionEditorTask task = (OptionEditorTask)Activator.CreateInstance(productOption.ProductOptionValueEntity.OptionEditorType);
			task.OwnerProduct = ownerProduct;
			task.Disposed += new EventHandler(optionEditorTask_Disposed);
			return task;
		}

		/// <summary>
		/// The option editor's checks run before any step finishes, so a refused option keeps its type choice.
		/// </summary>
		public override void Validate()
		{
			base.Validate();
			if (optionEditorTask != null && optionEditorTask.IsAlive)
			{
				optionEditorTask.Validate();
			}
		}

		/// <summary>
		/// A finished option editor finishes the wizard; a cancelled one cancels it when editing,
		/// and returns to the type choice when adding.
		/// </summary>
		private void optionEditorTask_Disposed(object sender, EventArgs e)
		{
			OptionEditorTask task = (OptionEditorTask)sender;
			if (!IsAlive)
			{
				return;
			}
			if (task.TaskResult == TaskResult.Finished)
			{
				Finish();
			}
			else if (task.Context.TaskAction == TaskAction.Edit)
			{
				Cancel();
			}
			else
			{
				Children.Find(typeof(ChooseOptionEditorTask)).Activate();
			}
		}
	}
}
