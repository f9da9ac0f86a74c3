/*
 * Backs the webpage preview with commands for adding, deleting, renaming and editing pages,
 * showing more information and customising template styles. SetUp looks up the parent task through
 * the context and keeps it when it is a WebsitePagesEditorTask, subscribing to its
 * LastPublishedDateTimeChanged. TearDown unsubscribes and drops it, so the two calls must pair.
 * Several commands forward to that parent and do nothing when it is absent. The last-published
 * value and its change event are relayed from the parent so bound UI can refresh.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.WebsiteManagement.MoreInformation;
using ZalmeLin.WebsiteManagement.AddWebPage;

namespace ZalmeLin.WebsiteManagement.WebpagePreview
{
	/// <summary>
	/// Summary description for WebpagePreviewTask.
	/// </summary>
	public class WebpagePreviewTask : ZalmeLin.WebsiteManagement.WebsitePagesEditor.PageAccessorTask
	{
		/// <summary>
		/// Raised with this task as sender each time the parent editor task reports its own
		/// last-published change.
		/// </summary>
		public event System.EventHandler LastPublishedDateTimeChanged;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only in SetUp and cleared in TearDown. It stays null when the parent task is another
		/// type, which turns the forwarding commands into no-ops.
		/// </summary>
		private WebsitePagesEditorTask parentWebsitePagesEditorTask = null;
		

		public WebpagePreviewTask()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public WebpagePreviewTask(System.ComponentModel.IContainer container): base(container)
		{
			///
			/// Required for the Windows Forms Designer support
			///
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void SetUp()
		{
			base.SetUp ();
			// The as-cast yields null for any other parent type instead of throwing.
			this.parentWebsitePagesEditorTask = this.Context.ParentTask as WebsitePagesEditorTask;
			if (this.parentWebsitePagesEditorTask != null)
			{
				this.parentWebsitePagesEditorTask.LastPublishedDateTimeChanged +=new EventHandler(parentWebsitePagesEditorTask_LastPublishedDateTimeChanged);
			}			
		}

		protected override void TearDown()
		{
			base.TearDown ();

			if (this.parentWebsitePagesEditorTask != null)
			{
				// Unsubscribing before clearing the field stops the parent from calling into this
				// task after teardown.
				this.parentWebsitePagesEditorTask.LastPublishedDateTimeChanged -=new EventHandler(this.parentWebsitePagesEditorTask_LastPublishedDateTimeChanged);
				this.parentWebsitePagesEditorTask = null;
			}			
		}

		/// <summary>
		/// Checks run in order: no page selected, the root page, then a pattern that forbids
		/// removal. Each shows an information message and returns. Only after the user answers Yes
		/// is the page removed and the whole website saved.
		/// </summary>
		public void RemoveWebpage()
		{
			if (this.Webpage == null)
			{
				DialogUtils.ShowInformation("select_webpage", true);
				return;
			}
			
			if (this.Webpage == this.Website.RootPage)
			{
				DialogUtils.ShowInformation("delete_root", true);
				return;
			}

			if (! this.Webpage.Pattern.AllowAddRemove)
			{
				DialogUtils.ShowInformation("cannot_delete", true);
				return;
			}
			
			// Example: for a page named About the dialog subject reads "About" page, with the
			// quotes.
			if ( DialogUtils.ShowDeleteDialog(String.Format("\"{0}\" page", this.Webpage.Name)) == DialogResult.Yes )
			{				
				this.Webpage.Remove();
				this.Website.Save();
			}
		}
		
		public void MoreInformation()
		{
			MoreInformationTask task = new MoreInformationTask();
			task.StartModal(this.CreateChildTaskContext(task, this.Website));
		}

		public void AddWebpage()
		{
			if (this.Webpage == null)
			{
				DialogUtils.ShowInformation("select_webpage", true);
				return;
			}
		
			AddWebpageTask task = new AddWebpageTask();

			// A page that cannot take the new page is reported by throwing an InfoException with
			// the localised text, unlike the show-and-return check above.
			if (! task.CanStart(this.Webpage))
			{
				throw new InfoException(this.ResourceCollection.RequireString("#cannot_add_page_here"));
			}

			// The new page is selected in the parent editor only when the dialog ends with OK and
			// a parent editor exists.
			if (task.StartModal(this.CreateChildTaskContext(task, null)) == TaskResult.OK && this.parentWebsitePagesEditorTask != null)
			{
				this.parentWebsitePagesEditorTask.SelectedWebpage = task.AddedWebpage;
			}
		}

		public void EditWebpage()
		{
			if (parentWebsitePagesEditorTask != null)
			{
				parentWebsitePagesEditorTask.EditWebpage();
			}
		}					

		protected override void ActivationProcessEndedOnThisTask()
		{
			base.ActivationProcessEndedOnThisTask ();
			// Once activation ends on this task, the parent task is asked to run activation on it
			// once.
			this.Context.ParentTask.RunActivateOnce(this);
		}

		protected override void OnStarted(System.EventArgs e)
		{
			base.OnStarted (e);
			// OnGeneratedPreviewEnded is called with empty arguments right after the base start
			// handling.
			this.OnGeneratedPreviewEnded(System.EventArgs.Empty);
		}

		#region Property
		/// <summary>
		/// Null when there is no parent editor task; otherwise the parent's value is returned
		/// unchanged.
		/// </summary>
		public string LastPublishedDateTime
		{
			get
			{
				if (this.parentWebsitePagesEditorTask == null)
				{
					return null;
				}
				
				return this.parentWebsitePagesEditorTask.LastPublishedDateTime;
			}
		}
		#endregion

		private void parentWebsitePagesEditorTask_LastPublishedDateTimeChanged(object sender, EventArgs e)
		{
			if (LastPublishedDateTimeChanged != null)
			{
				LastPublishedDateTimeChanged(this, EventArgs.Empty);
			}
		}

		public void RenamePage()
		{
			if (this.parentWebsitePagesEditorTask != null)
			{
				this.parentWebsitePagesEditorTask.BeginRenameWebpage();
			}							
		}

		public void CustomizeTemplateStyles()
		{			
			if (this.parentWebsitePagesEditorTask != null)
				this.parentWebsitePagesEditorTask.CustomizeTemplateStyles();			
		}
	}
}
