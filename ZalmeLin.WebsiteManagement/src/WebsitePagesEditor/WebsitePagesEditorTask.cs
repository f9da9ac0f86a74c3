/*
 * Manages editing of one website's page tree. SetUp takes the Website model, subscribes to its
 * name and page add/remove events and re-raises them as this task's own events, selects the root
 * page and creates a preview child task. Changing the selection raises SelectedWebpageChanged,
 * repoints the preview and records a navigation history entry. Cut, copy and paste keep the chosen
 * page in a WebpageInBuffer, and every paste ends in InsertWebpage, which places the page among
 * its new siblings and saves the website. Page and content-block edits start child editor tasks,
 * and the preview is refreshed when those tasks are disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.NavigationHistory;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.WebpageEditor;
using ZalmeLin.WebsiteManagement.WebpagePreview;
using ZalmeLin.WebsiteManagement.TemplateOperations;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor {
	public class WebsitePagesEditorTask : Task {

		private static NLog.Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(WebsitePagesEditorTask));

		/// <summary>
		/// Returned by LastPublishedDateTime in place of a date while the website has not been
		/// uploaded.
		/// </summary>
		public static readonly string NeverUploadedMessage = "Never";

		public event EventHandler SelectedWebpageChanged;

		public event EventHandler LastPublishedDateTimeChanged;
		public event EventHandler WebsiteNameChanged;
		public event EventHandler BeginEditPageName;

		[BindedPropertyEvent("WebsiteRootPage", BindedPropertyEventType.Update)]
		public event BindedItemEventHandler WebpageUpdated;

		[BindedPropertyEvent("WebsiteRootPage", BindedPropertyEventType.Remove)]
		public event BindedItemEventHandler WebpageRemoved;

		[BindedPropertyEvent("WebsiteRootPage", BindedPropertyEventType.Insert)]
		public event BindedItemEventHandler WebpageInserted;
		
		private Website website;
		private Webpage selectedWebpage;

		/// <summary>
		/// Holds the page chosen by CopyWebpage or CutWebpage, and whether the paste should move
		/// it; PasteWebpage reads both.
		/// </summary>
		private WebpageInBuffer webpageInBuffer = new WebpageInBuffer();
		/// <summary>
		/// SetUp replaces this instance with a new one, but this one is what
		/// NotifySelectedWebpageChanged updates during SetUp's first selection.
		/// </summary>
		private WebpagePreviewTask previewTask = new WebpagePreviewTask();

		public WebsitePagesEditorTask() {
		}

		public Website Website {
			get { return website; }
		}

		/// <summary>
		/// Valid only after SetUp has assigned the website, since Website returns the field as it
		/// stands.
		/// </summary>
		public string WebsiteName {
			get { return Website.Name; }
		}


		public void NotifyWebsiteNameChanged() {
			if (WebsiteNameChanged != null) {
				WebsiteNameChanged(this, EventArgs.Empty);
			}
		}

		public string LastPublishedDateTime {
			get {
				if (!Website.HasBeenUploaded) {
					return NeverUploadedMessage;
				}
                return Website.LastPublished;
			}
			// Every assignment saves the whole website before raising
			// LastPublishedDateTimeChanged.
			set {
                Website.LastPublished = value;
				Website.Save();
				NotifyLastPublishedDateTimeChanged();
			}
		}

		private void NotifyLastPublishedDateTimeChanged() {
			if (LastPublishedDateTimeChanged != null) {
				LastPublishedDateTimeChanged(this, EventArgs.Empty);
			}
		}

		public void EditWebpage() {
			EditWebpage(false);				
		}

		/// <summary>
		/// The child editor is given the current SelectedWebpage as its context model.
		/// </summary>
		private void EditWebpage(bool editPageName) {
			
			WebpageEditorTask webpageEditor = CreateWebpageEditorTask();
			webpageEditor.EditPageName = editPageName;
			
			webpageEditor.Start(CreateChildTaskContext(webpageEditor, SelectedWebpage));
		}

		/// <summary>
		/// The website must be assigned before SelectedWebpage, because the selection setter falls
		/// back to Website.RootPage for a null value. The selection is made while previewTask still
		/// holds the field-initializer instance, and the replacement created afterwards is given
		/// the same page explicitly.
		/// </summary>
		protected override void SetUp() {
			base.SetUp();

			website = (Website)ObjectEditor.RequireModel(typeof(Website));
			website.WebsiteNameChanged += new EventHandler(website_WebsiteNameChanged);

			website.WebpageAdded += new ZalmeLin.TemplateManagement.Cms.WebpageEventHandler(website_WebpageAdded);
			website.WebpageRemoved += new ZalmeLin.TemplateManagement.Cms.WebpageEventHandler(website_WebpageRemoved);

			SelectedWebpage = (Webpage)website.RootPage;

			previewTask = new WebpagePreviewTask();
			previewTask.Webpage = (Webpage)SelectedWebpage;
			previewTask.SelectedContentBlockChanged += new EventHandler(previewTask_SelectedContentBlockChanged);
			AddPostponedChildren(previewTask, null);
		}

		public IRootWebpage WebsiteRootPage {
			get { return website.RootPage; }
		}

		/// <summary>
		/// Assigning the current reference again does nothing, so no event or history entry is
		/// produced. A null value selects the root page and still raises SelectedWebpageChanged,
		/// but no history entry is recorded because the check uses value, not the fallback. For
		/// example, setting null while page A is selected moves the selection to the root page and
		/// raises the event once, with no navigation entry.
		/// </summary>
		public IWebpage SelectedWebpage {
			get { return selectedWebpage; }
			set {
				using (new WaitCursor()) {
					if (!(selectedWebpage == value)) {
						selectedWebpage = (Webpage)value;
						if (selectedWebpage == null && Website != null) {
							selectedWebpage = (Webpage)Website.RootPage;
						}

                        // Runs before listeners and the preview task are told about the new page.
                        EnsureSelectedWebpagePreviewIsCanonical();

						NotifySelectedWebpageChanged();
						if (value != null) {
							NavigationHistoryManager.GetInstance().RegistryNavigate(
								new WebpageHistoryItem(this, value.Id, value.Name)
							);
						}
					}
				}
			}
		}

		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);

			// Repeated on each activation, not only on selection changes.
			EnsureSelectedWebpagePreviewIsCanonical();
		}

		private void EnsureSelectedWebpagePreviewIsCanonical() {
			if (selectedWebpage != null) {
				((Webpage)SelectedWebpage).BeforeCanonicalPreview();
			}
		}

		/// <summary>
		/// Listeners are raised before the preview is pointed at the page and activated once.
		/// </summary>
		public virtual void NotifySelectedWebpageChanged() {
			if (SelectedWebpageChanged != null) {
				SelectedWebpageChanged(this, EventArgs.Empty);
			}
			previewTask.Webpage = (Webpage)SelectedWebpage;
			previewTask.RunActivateOnce(this);
		}

		protected virtual void OnWebpageUpdated(BindedItemEventArgs e) {
			if (WebpageUpdated != null) {
				WebpageUpdated(this, e);
			}
		}

		/// <summary>
		/// Nothing is raised while no page is selected.
		/// </summary>
		protected void NotifySelectedWebpageUpdated() {
			if (SelectedWebpage != null) {
				OnWebpageUpdated(new BindedItemEventArgs(SelectedWebpage));
			}
		}

		protected virtual void OnWebpageRemoved(BindedItemEventArgs e) {
			if (WebpageRemoved != null) {
				WebpageRemoved(this, e);
			}
		}

		protected virtual void OnWebpageInserted(BindedItemEventArgs e) {
			if (WebpageInserted != null) {
				WebpageInserted(this, e);
			}
		}

		/// <summary>
		/// The navigation to LocalPreviewUri follows immediately after the preview generation call.
		/// </summary>
		public void PreviewSelectedWebpage() {
			if (this.SelectedWebpage != null) {
                Logger.Debug("Preview selected webpage. Path {0}", this.SelectedWebpage.Path);
                ((Webpage)SelectedWebpage).GenerateLocalPreviewAsynchronized();
				System.Uri fileUri = selectedWebpage.LocalPreviewUri;
                ExplorerUtils.ControlledNavigateTo(fileUri.ToString());
			} else {
                Logger.Info("Page for preview is not selected.");
			}
		}

		public void PreviewWebsite() {
            System.Uri fileUri = ((Webpage)Website.RootPage).LocalPreviewUri;
            ExplorerUtils.ControlledNavigateTo(fileUri.ToString());
		}

		/// <summary>
		/// The dialog starts from the current values. Only an OK result copies the edited values
		/// back and saves; any other result leaves the website unchanged.
		/// </summary>
		public void SearchInfoEdit() {
			SearchInformationDialog searchInformationDialog = new SearchInformationDialog();
			searchInformationDialog.WebsiteSearchTitle = WebsiteSearchTitle;
			searchInformationDialog.WebsiteSearchDescription = WebsiteSearchDescription;
			searchInformationDialog.WebsiteSearchKeywords = WebsiteSearchKeywords;
			searchInformationDialog.AllowSearchIndexing = AllowSearchIndexing;
			searchInformationDialog.ShowDialogUnderTopFrame();
			
			if (searchInformationDialog.DialogResult == DialogResult.OK) {
				WebsiteSearchTitle = searchInformationDialog.WebsiteSearchTitle;
				WebsiteSearchDescription = searchInformationDialog.WebsiteSearchDescription;
				WebsiteSearchKeywords = searchInformationDialog.WebsiteSearchKeywords;
				AllowSearchIndexing = searchInformationDialog.AllowSearchIndexing;
				this.Website.Save();
			}
		}

		public string WebsiteSearchTitle {
			get { return Website.WebsiteSearchTitle; }
			set { Website.WebsiteSearchTitle = value; }
		}

		public string WebsiteSearchDescription {
			get { return Website.WebsiteSearchDescription; }
			set { Website.WebsiteSearchDescription = value; }
		}

		public string WebsiteSearchKeywords {
			get { return Website.WebsiteSearchKeywords; }
			set { Website.WebsiteSearchKeywords = value; }
		}

		public bool AllowSearchIndexing {
			get { return Website.AllowSearchIndexing; }
			set { Website.AllowSearchIndexing = value; }
		}

		/// <summary>
		/// A missing parent always cancels the insert; otherwise the parent page decides whether it
		/// accepts the inserted page.
		/// </summary>
		public void QueryInsertWebpage(ItemCancelEventArgs e) {
			Webpage newParent = (Webpage)((ExItemEventArgs)e).ParentItem;
			Webpage inserted = (Webpage)((ExItemEventArgs)e).Item;

			if (newParent == null) {
				e.Cancel = true;
				return;
			}

            e.Cancel = !newParent.QueryInsertWebpage(inserted);
		}

		/// <summary>
		/// Removes the page from its current position, renames it to avoid a clash with its new
		/// siblings, inserts it, selects it and saves the website.
		/// </summary>
		public void InsertWebpage(ExItemEventArgs e) {
			IWebpage newParent = (IWebpage)e.ParentItem;
			IWebpage inserted = (IWebpage)e.Item;
			IWebpage oldParent =  inserted.Parent;

			int oldIndex = inserted.Index;

			inserted.Remove();

			// Done after Remove, so a page that stays under the same parent is no longer one of
			// that parent's children when the name is chosen.
			inserted.Name = newParent.Children.CreateUnconflictedName(inserted.Name);

			// Moving down within the same parent shifts the target index, because Remove has
			// already closed the gap. For example, moving from index 1 to inserted index 4 places
			// the page at 3, which is the slot the user aimed at. Moving up, from 4 to 1, needs no
			// shift.
			if (oldParent == newParent && oldIndex < e.InsetedIndex) {
				newParent.Children.Insert(e.InsetedIndex - 1, inserted);
			} else {
				newParent.Children.Insert(e.InsetedIndex, inserted);
			}

			SelectedWebpage = (Webpage)inserted;
			Website.Save();
		}

		private void website_WebsiteNameChanged(object sender, EventArgs e) {
			NotifyWebsiteNameChanged();
		}

		public void CopyWebpage() {
			CopyWebpage(false);
		}

		/// <summary>
		/// Only records the page and the move flag; nothing is removed until a paste.
		/// </summary>
		private void CopyWebpage(bool move) {
			webpageInBuffer.Page = (Webpage)SelectedWebpage;
			webpageInBuffer.Move = move;
		}

		public void PasteWebpage() {
			PasteWebpage(false);
		}

		public void PasteWebpageAsSubpage() {
			PasteWebpage(true);
		}

		/// <summary>
		/// For a move, walks from the selection up through its ancestors and gives up if the cut
		/// page is found, since pasting would place the page inside itself. A paste always inserts
		/// a fresh copy, so a move is done by removing the original first. A plain copy keeps the
		/// buffer, so repeated pastes add further copies.
		/// </summary>
		private void PasteWebpage(bool subpage) {
			if (webpageInBuffer.Move) {
				for (IWebpage target = SelectedWebpage; target != null; target = target.Parent) {
					if (object.Equals(target.Id, webpageInBuffer.Page.Id)) {
						return;
					}
				}
				RemoveCutWebpage();
			}

			PasteWebpageCopy(SelectedWebpage, webpageInBuffer.Page, subpage);

			if (webpageInBuffer.Move) {
				webpageInBuffer.Page = null;
			}
		}

        /// <summary>
        /// As a subpage, the copy becomes the first child of parent. Otherwise it becomes the
        /// sibling just after parent, so for a parent at index 2 the copy goes to index 3 under the
        /// grandparent. InsertWebpage also selects the copy and saves the website.
        /// </summary>
        public IWebpage PasteWebpageCopy(IWebpage parent, IWebpage copySource, bool subpage)
        {
            Webpage webpageCopy = (Webpage)((Webpage)copySource).CreateCopy();
            IWebpage newParent = subpage ? parent : parent.Parent;
            int newIndex = subpage ? 0 : (parent.Index + 1);
            ExItemEventArgs eventArgs = new ExItemEventArgs(newParent, webpageCopy, newIndex, null, null);
            InsertWebpage(eventArgs);            
            return webpageCopy;
        }

		/// <summary>
		/// Looks the page up again by Id, and does nothing if it is no longer in the website.
		/// </summary>
		private void RemoveCutWebpage() {
			Webpage cutedWebpage = Website.FindWebpageById(webpageInBuffer.Page.Id);
			if (cutedWebpage != null) {
				cutedWebpage.Remove();
			}
		}

		public void CutWebpage() {
			CopyWebpage(true);
		}

		public WebpageInBuffer BufferPage {
			get { return webpageInBuffer; }
			set { webpageInBuffer = value; }
		}

		private void website_WebpageAdded(object sender, WebpageEventArgs e) {
			OnWebpageInserted(new BindedItemEventArgs(e.Page, e.Index));
		}

		private void website_WebpageRemoved(object sender, WebpageEventArgs e) {
			OnWebpageRemoved(new BindedItemEventArgs(e.Page, e.Index));
		}

		/// <summary>
		/// Throws when the block has no webpage; by then the editor task has been created and
		/// hooked to Disposed but has not been started.
		/// </summary>
		private void EditContentBlock(ZalmeLin.WebsiteManagement.ContentBlockManagement.ContentBlock block ) {

			WebpageEditorTask webpageEditor = CreateWebpageEditorTask();
			webpageEditor.StartUpContentBlock = block;

            if(block.Webpage == null) {
                throw new NullReferenceException("Block \"" + block.Webpage + "\" Webpage is null.");
            }
			webpageEditor.Start(CreateChildTaskContext(webpageEditor, block.Webpage));
		}

		/// <summary>
		/// Every editor created here is hooked to Disposed, so closing it refreshes the selection
		/// and the preview.
		/// </summary>
		private WebpageEditorTask CreateWebpageEditorTask() {
			WebpageEditorTask webpageEditor = new WebpageEditorTask();
			webpageEditor.Disposed += new EventHandler(webpageEditorTask_Disposed);
			return webpageEditor;
		}

		/// <summary>
		/// Returns early on null, which is the value webpageEditorTask_Disposed assigns to the
		/// preview's selected block.
		/// </summary>
		private void previewTask_SelectedContentBlockChanged(object sender, EventArgs e) {
			if (previewTask.SelectedContentBlock == null) {
				return;
			}
			EditContentBlock(previewTask.SelectedContentBlock);
		}

		/// <summary>
		/// After any editor closes, this raises WebpageUpdated for the selection, resets website
		/// previews, clears the preview's block selection and reactivates the preview.
		/// </summary>
		private void webpageEditorTask_Disposed(object sender, EventArgs e) {
			NotifySelectedWebpageUpdated();
			this.Website.NotifyResetWebsitePreviews();
			previewTask.SelectedContentBlock = null;
			previewTask.RunActivateOnce(this);
		}

		/// <summary>
		/// Returns the result of Start; when the child task is disposed, the preview is
		/// reactivated.
		/// </summary>
		public bool ChangeTemplate() {
			ChangeWebsiteTemplateTask changeWebsiteTemplateTask = new ChangeWebsiteTemplateTask();
			
			changeWebsiteTemplateTask.Disposed += new EventHandler(task_Disposed);
			return changeWebsiteTemplateTask.Start(CreateChildTaskContext(changeWebsiteTemplateTask, website));
		}
		
		public bool CustomizeTemplateStyles() {
			TemplateOperationsGroupEditorTask templateOperationsGroupEditorTask = new TemplateOperationsGroupEditorTask();
			templateOperationsGroupEditorTask.Website = website;
			templateOperationsGroupEditorTask.Disposed += new EventHandler(task_Disposed);
			return templateOperationsGroupEditorTask.Start(CreateChildTaskContext(templateOperationsGroupEditorTask, website));
		}
		public bool ChangeTemplateColourScheme() {
			CreateCustomColourSchemeTemplateTask createCustomColourTemplateTask= new CreateCustomColourSchemeTemplateTask();
			createCustomColourTemplateTask.Website = website;
			createCustomColourTemplateTask.Disposed += new EventHandler(task_Disposed);
			// Unlike the other template tasks, this one gets the website's template rather than
			// the website as its context model.
			return createCustomColourTemplateTask.Start(CreateChildTaskContext(createCustomColourTemplateTask, website.Template));
		}

		private void task_Disposed(object sender, EventArgs e) {
			previewTask.RunActivateOnce(this);
		}

		/// <summary>
		/// Page add and remove are delegated to the preview task.
		/// </summary>
		public void AddWebpage() {
			previewTask.AddWebpage();
		}
		public void RemoveWebpage() {
			previewTask.RemoveWebpage();
		}

		protected override void ActivationProcessEndedOnThisTask() {
			base.ActivationProcessEndedOnThisTask();
			previewTask.RunActivateOnce(this);
		}

		/// <summary>
		/// If setting the name, validation or saving throws, the old name is restored and the
		/// exception is passed on. Previews are reset only after a successful save.
		/// </summary>
		public void RenameWebpage(Webpage webpage, string newName) {
			string oldName = webpage.Name;
			try {
                webpage.Name = newName; 
				webpage.Validate();
				this.Website.Save();
			}
			catch(Exception) {
				webpage.Name = oldName;
				throw;
			}
			website.NotifyResetWebsitePreviews();
		}

		private void NotifyBeginEditPageName() {
			if (BeginEditPageName != null) {
				BeginEditPageName(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Opens the page editor with EditPageName set.
		/// </summary>
		public void BeginRenameWebpage() {
			EditWebpage(true);
		}
	}
}
