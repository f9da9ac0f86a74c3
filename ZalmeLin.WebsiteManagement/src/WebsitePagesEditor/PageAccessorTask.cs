/*
 * Connects editor and preview UI to one Webpage and re-raises the page's preview and content
 * events as its own. Whenever the page is swapped or its content changes, it raises change events
 * and calls OutOfDate, whose follow-up starts an asynchronous local preview. It also tracks the
 * selected content block, runs a modal task for content blocks or layout, and can generate and
 * open a preview on demand. Page events are attached and detached only in the Webpage setter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;

using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.AddContentBlock;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor
{
	public class PageAccessorTask : Task
	{
		#region Browsable events

		public event EventHandler GeneratePreviewEnded;
		public event EventHandler GeneratePreviewStarted;
		public event EventHandler PreviewChanged;
		public event EventHandler PreviewUriChanged;
		public event EventHandler WebpageContentChanged;
		public event EventHandler SelectedContentBlockChanged;

		#endregion

		private System.ComponentModel.Container components = null;
		private Webpage webpage = null;
		private ContentBlock selectedContentBlock = null;

		public PageAccessorTask(System.ComponentModel.IContainer container)
		{
			container.Add( this );
			InitializeComponent();
		}

		public PageAccessorTask()
		{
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

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		public System.Uri PreviewUri
		{
			get
			{
                if (webpage == null)
				{
					return null;
				}

				return webpage.LocalPreviewUri;
			}
		}
		
		[Browsable(false)]
		public Webpage Webpage
		{
			get
			{
				return webpage;
			}
			set
			{
				// Handlers are removed from the old page before switching so it no longer drives
				// this task. Null is accepted and leaves no page attached.
				if(webpage != null)
				{
					webpage.LocalPreviewUriChanged -= new EventHandler(webpage_LocalPreviewUriChanged);
					webpage.ContentChanged -= new EventHandler(webpage_ContentChanged);
					webpage.GeneratePreviewEnded -= new EventHandler(webpage_GeneratePreviewEnded);
					webpage.GeneratePreviewStarted -= new EventHandler(webpage_GeneratePreviewStarted);
				}

				webpage = value;

				if(webpage != null)
				{
					webpage.LocalPreviewUriChanged += new EventHandler(webpage_LocalPreviewUriChanged);
					webpage.ContentChanged += new EventHandler(webpage_ContentChanged);
					webpage.GeneratePreviewEnded += new EventHandler(webpage_GeneratePreviewEnded);
					webpage.GeneratePreviewStarted += new EventHandler(webpage_GeneratePreviewStarted);
				}

				// After the swap, listeners hear of the new preview and the preview URI is
				// re-announced. The selection is then cleared, which raises
				// SelectedContentBlockChanged only if a block had been selected.
				NotifyPreviewChanged();
				OnPreviewUriChanged(EventArgs.Empty);
				SelectedContentBlock = null;
			}
		}

		protected virtual void OnPreviewUriChanged(EventArgs e)
		{
			if(PreviewUriChanged != null)
			{
				PreviewUriChanged(this, e);
			}
		}

		/// <summary>
		/// Null without a page; CataloguePreviewTask overrides this with a website of its own.
		/// </summary>
		protected virtual Website Website
		{
			get
			{
                if (webpage == null)
				{
					return null;				
				}

				return (Website)webpage.Website;
			}
		}

		private void NotifyPreviewChanged()
		{
			if(PreviewChanged != null)
			{
				PreviewChanged(this, EventArgs.Empty);
			}

            if (WebpageContentChanged != null)
			{
				WebpageContentChanged(this, EventArgs.Empty);
			}

			// Ends with OutOfDate, so every content change also marks the task stale.
			OutOfDate();
		}

		private void webpage_ContentChanged(object sender, EventArgs e)
		{
			NotifyPreviewChanged();
		}

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate ();

			if(Webpage != null)
			{
				// Generation is asynchronous; bound UI follows it through the page's start and end
				// events forwarded below.
				Webpage.GenerateLocalPreviewAsynchronized();
			}
		}

		private void webpage_GeneratePreviewEnded(object sender, EventArgs e)
		{
			OnGeneratedPreviewEnded(EventArgs.Empty);
		}

		protected virtual void OnGeneratedPreviewEnded(EventArgs e)
		{
			if(GeneratePreviewEnded != null)
			{
				GeneratePreviewEnded(this, e);
			}
		}

		private void webpage_LocalPreviewUriChanged(object sender, EventArgs e)
		{
			OnPreviewUriChanged(EventArgs.Empty);
		}

		private void webpage_GeneratePreviewStarted(object sender, EventArgs e)
		{
            if (GeneratePreviewStarted != null)
			{
				GeneratePreviewStarted(this, EventArgs.Empty);
			}
		}

		#region actions
		public void PreviewWebpage()
		{
			Validate();

			if(webpage != null)
			{
				// The URI is read before GenerateLocalPreview runs, and that earlier value is the
				// one opened afterwards.
				Uri uriBeforeGeneration = webpage.LocalPreviewUri;			

				webpage.GenerateLocalPreview();
				
				ExplorerUtils.ControlledNavigateTo(uriBeforeGeneration.ToString());
			}
		}
		#endregion

		public IRootContentBlockContainer WebpageContent
		{
			get
			{
                if (webpage == null)
				{
					return null;
				}

				return webpage.Content;
			}
		}		

		public ContentBlock SelectedContentBlock
		{
			get
			{
				return selectedContentBlock;
			}
			set
			{
				// Setting the current value again does nothing, so the change event is raised only
				// on real changes, under a wait cursor while handlers run.
				if(SelectedContentBlock == value)
				{
					return;
				}

				selectedContentBlock = value;

				using(new WaitCursor())
				{
					OnSelectedContentBlockChanged(EventArgs.Empty);
				}
			}
		}

		protected virtual void OnSelectedContentBlockChanged(EventArgs e)
		{
			if(SelectedContentBlockChanged != null)
			{
				SelectedContentBlockChanged(this, e);
			}
		}

		public void ChangePageLayout()
		{
			AddContentBlockTaskStart(AddContentBlockTaskType.ChangePageLayout);
		}

		public void AddRemoveContentBlock()
		{
			AddContentBlockTaskStart(AddContentBlockTaskType.AddRemoveContentBlock);
		}

		private void AddContentBlockTaskStart(AddContentBlockTaskType addContentBlockTaskType)
		{
			AddContentBlockTask task = new AddContentBlockTask();			
			task.AddContentBlockTaskType = addContentBlockTaskType;
			// The child task gets a context built with the current Webpage. Once StartModal
			// returns, the preview is marked changed without checking what the child did.
			task.StartModal(CreateChildTaskContext(task, Webpage));

			NotifyPreviewChanged();
		}
	
		public void RefreshPreview()
		{
			// Raises GeneratePreviewEnded without generating anything. Bound views such as
			// CataloguePreviewPart react by refreshing the browser and stopping the progress
			// indicator.
			OnGeneratedPreviewEnded(EventArgs.Empty);
		}			
	}
}
