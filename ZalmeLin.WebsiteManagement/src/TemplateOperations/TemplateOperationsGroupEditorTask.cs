using System;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	using ZalmeLin.Framework.EditFlow;
	using System.ComponentModel;

	public class TemplateOperationsGroupEditorTask : Task
	{
		private System.ComponentModel.Container components = null;
		private Website website;
		// Tasks
		private CustomizeTemplateStylesTask stylesTask = new CustomizeTemplateStylesTask();
		private CreateCustomColourSchemeTemplateTask colourSchemeTask = new CreateCustomColourSchemeTemplateTask();
		
		public TemplateOperationsGroupEditorTask(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		public TemplateOperationsGroupEditorTask()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

		}
		#endregion

		protected override void SetUp()
		{
			base.SetUp ();

			stylesTask.Website = this.website;
			AddPostponedChildren(stylesTask, this.website.Template, TaskAction.ChildrenEdit);

			//--- Set up the colour scheme task---//
			colourSchemeTask.Website = this.website;
			AddPostponedChildren(colourSchemeTask, this.website.Template, TaskAction.ChildrenEdit);

		}


		protected override void OnStarted(System.EventArgs e)
		{
			base.OnStarted (e);
			//---Start the styles task as well---//
			stylesTask.Activate();
		}

		#region Properties
		public Website Website
		{
			get{return website;}
			set{website = value;}
		}
		#endregion
	}
}
