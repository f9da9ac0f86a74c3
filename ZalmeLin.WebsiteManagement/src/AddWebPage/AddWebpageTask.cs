/*
 * Adds a page under a given parent page, either as a new page made from a template pattern or as a
 * copy of an existing page. CanStart must run first: it stores the parent, the website and the
 * page factory, and builds the candidate pages. SetUp selects the first candidate, gets the
 * WebsitePagesEditorTask predecessor and collects the top-level pages that can be copied. Validate
 * checks the selection for the chosen mode. Commit then either pastes a copy through the editor
 * task or inserts the prototype page itself, and finally resets the site previews and saves the
 * site. Setters raise change events so that bound controls can follow.
 */
using System;
using System.Collections;
using System.ComponentModel;
using NLog;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;


namespace ZalmeLin.WebsiteManagement.AddWebPage
{
	/// <summary>
	/// Summary description for AddWebpageTask.
	/// </summary>
	public class AddWebpageTask : Task
	{
		private Website website = null;
		private IWebpageFactory factory = null;
		private Webpage parentWebpage = null;
		private IList webpagePatterns = null;
		private Webpage selectedWebpagePrototype = null;
		private Webpage selectedWebpageToCopy = null;
		private IList websitePagesToCopy = null;
		/// <summary>
		/// The default New matches the panel's rbNewPage button, which starts checked.
		/// </summary>
		private CreateType pageCreateType = CreateType.New;
		private IWebpage addedWebpage = null;
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AddWebpageTask));
		
		private WebsitePagesEditorTask websitePagesEditorTask;

		private System.ComponentModel.Container components = null;

		public AddWebpageTask()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates a new AddWebpageTask.
		/// </summary>
		public AddWebpageTask(IContainer container) : base(container)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			TaskTitle = "Add New Page";
		}

		#region IDisposable

		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		public bool CanStart(ZalmeLin.WebsiteManagement.Webpage parentWebpage)
		{
			this.parentWebpage = parentWebpage;
			
			// The parent must belong to a Website; otherwise this cast throws.
			this.website = (Website)parentWebpage.Website;
			this.factory = website.Template.WebpageFactory;

			this.GenerateWebpagePatterns();
			// Returns false when every pattern was filtered out or failed to create a page.
			return (WebpagePatterns.Count > 0);
		}


		protected override void SetUp()
		{
			base.SetUp();
			// Starting requires CanStart to have returned true, because the first candidate is
			// selected below.
			if (webpagePatterns == null)
			{
				throw new NullReferenceException("webpagePatterns is null. Call CanStart before start this task");
			}
			//select the first page in webpagePatterns
			SelectedWebpagePrototype = (Webpage)webpagePatterns[0];
			
			//build Page Copy.
			websitePagesEditorTask = (WebsitePagesEditorTask) Context.RequirePredecessor(typeof(WebsitePagesEditorTask));
			// Collects only the root page's direct children whose pattern allows copying; this
			// does not depend on which parent page was chosen.
			websitePagesToCopy = new ArrayList();
			foreach (IWebpage childrenPage in parentWebpage.Website.RootPage.Children)
			{
				if (childrenPage.Pattern.CanCopy)
				{
					websitePagesToCopy.Add(childrenPage);
				}
			}
		}

		public override void Validate()
		{
			base.Validate ();
			// Each mode checks only its own selection, so the selection for the other mode may be
			// null.
			if ((pageCreateType == CreateType.New &&  SelectedWebpagePrototype == null) ||
				(pageCreateType == ZalmeLin.WebsiteManagement.AddWebPage.CreateType.Copy && SelectedWebpageToCopy == null))
			{
				throw new ValidationException(ResourceCollection.RequireString("#select_page_to_insert"));
			}

			// Both selections are checked whatever the mode, so a root page in either field blocks
			// the task.
			if ((SelectedWebpagePrototype is RootWebpage) || (SelectedWebpageToCopy is RootWebpage))
			{
				throw new ValidationException(ResourceCollection.RequireString("#root_cannot_added"));
			}
		}

		protected override void Commit()
		{
			if (PageCreateType == CreateType.Copy)
			{
				addedWebpage = websitePagesEditorTask.PasteWebpageCopy(parentWebpage, SelectedWebpageToCopy, true);
			}
			else
			{
				// The prototype object itself is renamed to avoid clashing with its new siblings
				// and is then inserted, so the candidate from the list becomes the added page.
				SelectedWebpagePrototype.Name = parentWebpage.Children.CreateUnconflictedName(SelectedWebpagePrototype.Name);
				Features.WebsiteFeatures.RemoveForbiddenBlocks( SelectedWebpagePrototype );
				parentWebpage.Children.Add(SelectedWebpagePrototype);
				addedWebpage = SelectedWebpagePrototype;
			}

			// Make sure it knows that the map has changed
			website.NotifyResetWebsitePreviews();
			website.Save();

			base.Commit();
		}
		
		public IRootWebpage WebsiteRootPage
		{
			get { return this.website.RootPage; }
		}

		public IEnumerable WebsitePagesToCopy
		{
			get { return websitePagesToCopy; }
		}

		public IList WebpagePatterns
		{
			get { return webpagePatterns; }
		}

		private void GenerateWebpagePatterns()
		{
			// The candidate list is rebuilt on every CanStart call.
			webpagePatterns = new ArrayList();
			foreach (IWebpagePattern webpagePattern in parentWebpage.Website.Template.WebpagePatterns)
			{
				// A pattern becomes a candidate only if it allows adding and removing and has a
				// non-empty group name.
				if (webpagePattern.AllowAddRemove && !StringUtils.IsEmpty(webpagePattern.GroupName))
				{
					this.AddPattern(webpagePattern.Name, webpagePattern.Unique);
				}
			}
		}

		private void AddPattern (string pagePatternName, bool singletonPage)
		{
			// In developer mode the uniqueness rule is dropped, so a unique pattern can be added
			// again.
			if (SettingsUtils.ApplicationSettings.DeveloperMode)
			{
				singletonPage = false;
			}

			// A unique pattern that already has a page on the site is skipped.
			if (singletonPage && website.GetPageByPatternName(pagePatternName) != null)
			{
				return;
			}

			if (!Features.WebsiteFeatures.HasWebpage( pagePatternName ))
			{
				return;
			}

			try
			{
				// Each candidate is a real page built by the factory, and it is kept only if the
				// parent accepts it. A BaseException is logged and the pattern is skipped, while
				// any other exception propagates.
				Webpage webpage = (Webpage)factory.CreateWebpage(pagePatternName);
				if (parentWebpage.QueryInsertWebpage(webpage))
				{
					webpagePatterns.Add(webpage);
				}
			}
			catch(BaseException be)
			{
				Logger.ErrorException("CreateWebpage", be);
			}
		}

		public Webpage SelectedWebpagePrototype
		{
			get
			{ return selectedWebpagePrototype; }
			set
			{
				selectedWebpagePrototype = value;
				// The event is raised on every set, even when the value does not change.
				if (SelectedWebpagePrototypeChanged != null)
				{
					SelectedWebpagePrototypeChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler SelectedWebpagePrototypeChanged;

		public Webpage SelectedWebpageToCopy
		{
			get
			{ return selectedWebpageToCopy; }
			set
			{
				selectedWebpageToCopy = value;
				if (SelectedWebpageToCopyChanged != null)
				{
					SelectedWebpageToCopyChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler SelectedWebpageToCopyChanged;

		public CreateType PageCreateType
		{
			get
			{ return pageCreateType; }
			set
			{
				pageCreateType = value;
				if (PageCreateTypeChanged != null)
				{
					PageCreateTypeChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler PageCreateTypeChanged;

		public IWebpage AddedWebpage
		{
			get
			{ return addedWebpage; }
		}

	}
}
