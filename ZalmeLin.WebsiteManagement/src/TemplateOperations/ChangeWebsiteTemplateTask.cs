/*
 * Lets the user pick a new template for a website and applies it on commit. SetUp takes the
 * website from the object editor and the template set from the TemplateManager singleton. It
 * selects the website's current template and records that template's name as the baseline against
 * which the selection setter flags the editor as changed. Read-only properties give bound views
 * the category-filtered template list, thumbnails and previews, and every change raises events so
 * the views refresh. Validate rejects an empty or invalid selection, Commit switches the template
 * and saves the website, and ViewOnlineGallery reloads the templates while trying to keep the
 * current pick.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.TemplateSwitching;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public class ChangeWebsiteTemplateTask : Task
    {
        public event EventHandler NameChanged;
        public event EventHandler SelectedTemplateDescriptorChanged;
        public event EventHandler PreviewChanged;
        public event EventHandler TemplatesChanged;
        public event EventHandler TemplateChanged;
        public event EventHandler TemplatePreviewChanged;
        public event EventHandler TemplateTumbnailsChanged;

		/// <summary>
		/// SetUp and ViewOnlineGallery assign this field directly, which skips the setter's events
		/// and its update of ChangedExplicit.
		/// </summary>
		private ITemplateDescriptor selectedTemplateDescriptor;
		private Website website;
		private TemplateCollection templates;
		private TemplateCollection compatibleTemplates;
		/// <summary>
		/// Name of the template the website had at SetUp, compared case-insensitively with later
		/// selections to decide whether anything changed.
		/// </summary>
		private string backupTemplateName;
				
		/// <summary>
		/// Gets the website which template is changed.
		/// </summary>
		protected Website Website
		{
			get { return website; }
		}
		
		/// <summary>
		/// Gets all valid templates.
		/// </summary>
		public TemplateCollection AllValidTemplates
		{
			get { return templates; }
		}
		
		public TemplateCollection CompatibleTemplates
		{
			get { return compatibleTemplates; }
		}
		
		public string SelectedTemplateCategory
		{
			// The filter is stored on the website model itself, so changing the category writes to
			// the website. The setter raises TemplatesChanged so views read Templates again.
			get { return this.Website.BusinessCategory; }
			set
			{
				this.Website.BusinessCategory = value;
				ForseTemplatesChanged();
			}
		}

		public string[] TemplateCategories
		{
			get
			{
				// One extra slot holds the all-templates entry at index 0; for example, three
				// business categories give four entries.
				string[] categories = new string[BusinessCategories.Length + 1];

				string[] all = new string[] { TemplateManager.AllTemplatesCategoryName };
				all.CopyTo(categories, 0);
				BusinessCategories.CopyTo(categories, 1);

				return categories;
			}
		}
		
		/// <summary>
		/// Gets a list of available business categories for sorting templates.
		/// </summary>
		public string[] BusinessCategories
		{
			get { return WebsiteManager.BusinessCategories; }
		}
		
		/// <summary>
		/// Gets or sets the currently selected template descriptor, corresponds to the currently selected template for website being modified.
		/// </summary>
		public ITemplateDescriptor SelectedTemplateDescriptor
		{
			get
			{
				return selectedTemplateDescriptor;
			}
			set
			{
				selectedTemplateDescriptor = value;

				// True only when a descriptor is selected and its name differs from the baseline
				// ignoring case, so choosing the original template again or clearing the selection
				// marks the editor unchanged.
				ObjectEditor.ChangedExplicit = (selectedTemplateDescriptor != null) && !(0 == String.Compare(backupTemplateName, selectedTemplateDescriptor.TemplateName, true));

				OnSelectedTemplateChanged();
				NotifyTemplatePreviewChanged();
				OnNameChanged();
				OnPreviewChanged();
			}
		}

		/// <summary>
		/// Gets or sets name of the template of the currently selected template descriptor.
		/// In order the result to be valid/predictable the <see cref="SelectedTemplateDescriptor"/>
		/// property must be set.
		/// </summary>
		public string Name
		{
			get
			{
				if (SelectedTemplateDescriptor == null)
				{
					return null;
				}
				else
				{
					return SelectedTemplateDescriptor.TemplateName;
				}
			}
			set
			{
				// Clearing first means an empty name leaves nothing selected. Both assignments go
				// through the setter, so a non-empty name raises the selection events twice before
				// the name and preview events fire again below.
				SelectedTemplateDescriptor = null;

				if (!StringUtils.IsEmpty(value))
				{
					SelectedTemplateDescriptor = AllValidTemplates[value];
				}

				OnNameChanged();
				OnPreviewChanged();
			}
		}

		public System.Windows.Forms.ImageList TemplateTumbnails
		{
			get { return AllValidTemplates.Thumbnails; }
		}

		public System.Drawing.Image TemplatePreview
		{
			get
			{
				if (SelectedTemplateDescriptor == null)
				{
					return null;
				}
				else
				{
					return SelectedTemplateDescriptor.Preview;
				}
			}
		}

		/// <summary>
		/// Returns the same image as TemplatePreview but reads the field instead of the property.
		/// </summary>
		public System.Drawing.Image Preview
		{
			get 
			{ 
				if (selectedTemplateDescriptor == null)
					return null;
				else
					return selectedTemplateDescriptor.Preview; 
			}
		}
		
		public System.Collections.IEnumerable Templates
		{
			// The filtered list is rebuilt on every read, so it always reflects the current
			// category and compatible set.
			get { return GetTemplatesForSelectedTemplateCategory(); }
		}
		
		#region Task overrides
		protected override void SetUp()
		{
			base.SetUp();

			// Cache variables
			this.website = (Website)this.ObjectEditor.RequireModel(typeof(Website));

			templates = TemplateManager.GetInstance().Templates;

			selectedTemplateDescriptor = AllValidTemplates[website.Template.TemplateName];
			// The compatible set is computed here from the template the website has at setup, and
			// only ViewOnlineGallery recomputes it later, so picking a different template does not
			// change which templates are listed.
			compatibleTemplates = AllValidTemplates.GetCompatibleTemplates(selectedTemplateDescriptor);
			
			backupTemplateName = selectedTemplateDescriptor.TemplateName;
		}

		protected override void Commit()
		{
			base.Commit();

			// The switcher applies the selected descriptor to the website before the website is
			// saved.
			ITemplateSwitcher switcher = new TemplateSwitcher();
			switcher.Switch(this.Website, this.SelectedTemplateDescriptor);

			this.Website.Save();
		}

		/// <summary>
		/// Validates that a valid template is selected.
		/// </summary>
		public override void Validate()
		{
			base.Validate();

			// Both the descriptor and its name must be present; a descriptor with an empty
			// template name is rejected too.
			if (SelectedTemplateDescriptor == null || StringUtils.IsEmpty(Name))
			{
				throw new ValidationException("#templatechange_notemplate");
			}

			TemplateManager mgr = TemplateManager.GetInstance();
			if (!mgr.IsValide(SelectedTemplateDescriptor))
			{
				string message = ResourceMgr.GetRS(this.GetType(), "#templatechange_notvalidtemplate");
				throw new ValidationException(message);
			}
		}
		#endregion
		
		public void ViewOnlineGallery()
		{
			ITemplateDescriptor selected = null;
			// Only the name of this copy is used afterwards, to find the matching descriptor in
			// the reloaded collection.
			if (SelectedTemplateDescriptor != null)
				selected = (ITemplateDescriptor)((ICloneable)SelectedTemplateDescriptor).Clone();

			TemplateManager.GetInstance().ViewOnlineGallery();

			templates = TemplateManager.GetInstance().Templates;

			if (selected != null)
			{
				selectedTemplateDescriptor = AllValidTemplates[selected.TemplateName];
			}

			// If the previous template is no longer found, the first template in the new set
			// becomes the selection.
			if (selectedTemplateDescriptor == null && AllValidTemplates.Count > 0) 
			{
				selectedTemplateDescriptor = AllValidTemplates[0];
			}

			// Unlike SetUp, compatibility is now based on the current selection rather than on the
			// website's original template.
			compatibleTemplates = AllValidTemplates.GetCompatibleTemplates(SelectedTemplateDescriptor);

			// The fields were set directly, so the notifications are raised here by hand;
			// ChangedExplicit is not recalculated.
			this.ForseTemplateTumbnailsChanged();
			this.ForseTemplatesChanged();
			this.OnSelectedTemplateChanged();
			this.OnPreviewChanged();
			this.OnNameChanged();
		}

		#region Private methods
		private System.Collections.IEnumerable GetTemplatesForSelectedTemplateCategory()
		{
			TemplateCollection templates = this.CompatibleTemplates;
			// The all-templates entry returns the whole compatible collection unfiltered.
			if (this.SelectedTemplateCategory == TemplateManager.AllTemplatesCategoryName)
			{
				return templates;
			}

			// Templates in the chosen category come first, followed by those in the default
			// category. For example, choosing category "Shop" lists the compatible "Shop"
			// templates and then every compatible default-category template.
			TemplateCollection result = new TemplateCollection();
			foreach (ITemplateDescriptor descriptor in templates)
			{
				if (descriptor.Category == this.SelectedTemplateCategory)
				{
					result.Add(descriptor);
				}
			}
			foreach (ITemplateDescriptor descriptor in templates)
			{
				if (descriptor.Category == TemplateManager.DefaultCategoryName)
				{
					result.Add(descriptor);
				}
			}
			return result;
		}
		#endregion
		#region Protected methods
		/// <summary>
		/// Fire the event <see cref="TemplateTumbnailsChanged"/>.
		/// </summary>
		protected void ForseTemplateTumbnailsChanged()
		{
			if (TemplateTumbnailsChanged != null)
				TemplateTumbnailsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fires the event <see cref="TemplatePreviewChanged"/> and the event
		/// <see cref="TemplateChanged"/>.
		/// </summary>
		protected void NotifyTemplatePreviewChanged()
		{
			// TemplateChanged fires before TemplatePreviewChanged.
			NotifyTemplateChanged();
			OnTemplatePreviewChanged();
		}

		#region Permanent events

		/// <summary>
		/// Fire the <see cref="TemplatesChanged"/> event.
		/// </summary>
		private void ForseTemplatesChanged()
		{
			if (TemplatesChanged != null)
				TemplatesChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fires the event <see cref="TemplateChanged"/>.
		/// </summary>
		protected void NotifyTemplateChanged()
		{
			if (this.TemplateChanged != null)
				this.TemplateChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fires the event <see cref="TemplatePreviewChanged"/>.
		/// </summary>		
		protected void OnTemplatePreviewChanged()
		{
			if (this.TemplatePreviewChanged != null)
				this.TemplatePreviewChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fires the event <see cref="NameChanged"/>.
		/// </summary>
		protected void OnNameChanged()
		{
			if (this.NameChanged != null)
				this.NameChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Fires the event <see cref="SelectedTemplateDescriptorChanged"/>.
		/// </summary>
		protected void OnSelectedTemplateChanged()
		{
			if (this.SelectedTemplateDescriptorChanged != null)
				this.SelectedTemplateDescriptorChanged(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Fires the event <see cref="PreviewChanged"/>.
		/// </summary>
		protected void OnPreviewChanged()
		{
			if (this.PreviewChanged != null)
			{
				this.PreviewChanged(this, System.EventArgs.Empty);
			}
		}
		#endregion
		#endregion
    }
}
