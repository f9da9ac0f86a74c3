/*
 * Runs a link-creation task whose children are selector tasks, one per registered hyperlink editor
 * type. SetUp builds the selectors and, when no hyperlink was given, makes a blank one from the
 * first selector. OnStarted checks each child's context, subscribes to its activation events and
 * activates the first child that accepts the hyperlink, else the first child. The hyperlink field
 * is shared state: each activated selector receives it and its value is read back, and
 * deactivation and Commit copy it from the active selector.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.Descriptions;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems;
using ZalmeLin.Framework.HtmlEditorService;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink
{
	/// <summary>
    /// Create hyperlink for various hypertext objects.
	/// </summary>
	public class CreateHyperlinkTask : Task, IHyperlinkSelectorTask
	{
		private HtmlEditorConfiguration htmlEditorConfiguration;
		private IHyperlink hyperlink;
		private IHyperlinkSelectorTask activeHyperlinkSelectorTask = null;
		private HyperlinkEditorCollection hyperlinkEditorTypes = null;
		private IList hyperlinkSelectors = null;


		/// <summary>
		/// Initializes a new instance of the <see cref="CreateHyperlinkTask"/> class.
		/// </summary>
		public CreateHyperlinkTask() : this(null)
		{
		}

		/// <summary>
		/// Stores the editor types for SetUp; a null collection, as from the parameterless
		/// constructor, makes SetUp throw.
		/// </summary>
		public CreateHyperlinkTask(HyperlinkEditorCollection hyperlinkEditorTypes)
		{
			this.hyperlinkEditorTypes = hyperlinkEditorTypes;

			InitializeComponent();
		}

		public IHyperlink Hyperlink
		{
			get
			{
				return hyperlink;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				hyperlink = value;
			}
		}




		public bool HasManyEditors
		{
			get { return hyperlinkEditorTypes.HasManyEditors; }
		}

		// executed after 'Added'
		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);
			// Each child must be an IHyperlinkSelectorTask or the foreach cast throws; handlers
			// are attached before any child is activated below, so the Activated handler can
			// record the active selector.
			foreach (IHyperlinkSelectorTask eachHyperlinkSelector in this.Children)
			{
				CheckHyperlinkSelectionContext(eachHyperlinkSelector);
				eachHyperlinkSelector.Activated += new EventHandler(hyperlinkSelector_Activated);
				eachHyperlinkSelector.DeActivated += new EventHandler(hyperlinkSelector_DeActivated);
			}

			if (hyperlink == null) 
			{
				throw new NullReferenceException("Hyperlink is null");
			}

			foreach (IHyperlinkSelectorTask hyperlinkSelectorTask in this.Children)
			{
				if (hyperlinkSelectorTask.IsAppropriateHyperlink(hyperlink))
				{
					hyperlinkSelectorTask.Activate();
					break;
				}
			}

			// Only the Activated handler sets activeHyperlinkSelectorTask, so it is still null
			// here when no activation raised Activated, as when no child accepted the hyperlink.
			if (activeHyperlinkSelectorTask == null)
			{
				Children[0].Activate();
			}
			// With a single editor the task takes that editor's title instead of "Add Link".
			if (Children.Count == 1)
			{
				TaskTitle = Children[0].TaskTitle;
			}
		}

		private static void CheckHyperlinkSelectionContext(IHyperlinkSelectorTask hyperlinkSelector)
		{
			ITaskContext context = hyperlinkSelector.Context;
			// Each selector's context must be AlwaysCreateNew and must not activate after start;
			// either breach throws InvalidOperationException naming the task type and the
			// offending value.
			if (context.TaskAction != TaskAction.AlwaysCreateNew)
			{
				throw new InvalidOperationException(string.Format("Invalid task action {0}, {1}", context.TaskType, context.TaskAction));
			}

			if (context.ActivateAfterStart)
			{
				throw new InvalidOperationException(string.Format("Invalid task activate after start {0}, {1}", context.TaskType, context.ActivateAfterStart));
			}
		}

		// Can be added
		public bool IsAppropriateHyperlink(IHyperlink hyperlink)
		{
			// Always true, so as a selector this task accepts any hyperlink.
			return true;
		}

		protected override void SetUp()
		{
			base.SetUp();

			if (hyperlinkEditorTypes == null)
			{
				throw new NullReferenceException("hyperlinkEditorTypes is null");
			}

			htmlEditorConfiguration = (HtmlEditorConfiguration) ObjectEditor.RequireModel(typeof(HtmlEditorConfiguration));
			hyperlinkSelectors = hyperlinkEditorTypes.CreateTasks();
			foreach (IHyperlinkSelectorTask task in hyperlinkSelectors)
			{
				this.AddPostponedChildren(task, htmlEditorConfiguration);
			}

			if (hyperlink == null)
			{
				hyperlink = CreateBlankHyperlink();
			}
		}

		public IHyperlink CreateBlankHyperlink()
		{
			// Uses the first selector, so it throws NullReferenceException until SetUp has filled
			// hyperlinkSelectors.
			return ((IHyperlinkSelectorTask) hyperlinkSelectors[0]).CreateBlankHyperlink();
		}

		private IControlItemDescriptionCollection HyperlinkEditorsNavigationItems
		{
			get { return ((IControlItemDescription) TaskUiDescription).Children["HyperlinkEditorsGroup"].Children["AddLinkGroup"].Children; }
		}

		public override void Validate()
		{
			ValidateHyperlink();
		}

		public void ValidateHyperlink()
		{
			if (activeHyperlinkSelectorTask != null)
			{
				// for existing IFrame hyperlink, ActivateAlwaysCreateNew is false
				// e.g. validate old iframe content like http://www.google.com/test.html
				activeHyperlinkSelectorTask.ValidateHyperlink();
			}
		}

		protected override void Commit()
		{
			base.Commit();
			// Runs after base.Commit, so afterwards Hyperlink holds the active selector's object.
			UpdatePropertiesByActiveSelector();
		}

		private void hyperlinkSelector_Activated(object sender, EventArgs e)
		{
			activeHyperlinkSelectorTask = (IHyperlinkSelectorTask) sender;
			// Hands the current hyperlink to the new selector, then reads it back so this task
			// keeps whatever object the selector holds, carrying edits across switches.
			activeHyperlinkSelectorTask.Hyperlink = hyperlink;
			hyperlink = activeHyperlinkSelectorTask.Hyperlink;
		}

		private void hyperlinkSelector_DeActivated(object sender, EventArgs e)
		{
			UpdatePropertiesByActiveSelector();
		}

		/// <summary>
		/// This method is called to initialize the task, such as its title.
		/// </summary>
		private void InitializeComponent()
		{
			TaskTitle = "Add Link";
		}

		private void UpdatePropertiesByActiveSelector() 
		{
			if (activeHyperlinkSelectorTask != null)
			{
				hyperlink = activeHyperlinkSelectorTask.Hyperlink;
			}
		}

		public bool IsTextHyperlink
		{
			get { return hyperlink.IsTextHyperlink; }
		}

		public string Text
		{
			get { return hyperlink.Text; }
			set { hyperlink.Text = value; }
		}

		protected override void CustomizeTaskPanes()
		{
			base.CustomizeTaskPanes();

			((IListEntityObject) HyperlinkEditorsNavigationItems).Clear();
			foreach (ITaskStart postponedChild in PostponedChildren)
			{
				IHyperlinkSelectorTask childTask = (IHyperlinkSelectorTask) postponedChild.Task;
				ChildTaskNavigationItem childTaskNavigationItem = new ChildTaskNavigationItem();
				childTaskNavigationItem.TaskClassName = childTask.GetType().FullName;
				childTaskNavigationItem.Text = childTask.TaskTitle;
				HyperlinkEditorsNavigationItems.Add(childTaskNavigationItem);
			}
		}

	}
}
