/*
 * Runs the step where a user edits a website template's styles before it is applied, with a live
 * preview beside the form. SetUp takes the CSS from the template's style scheme, hands it to
 * propertiesEditors, and adds a preview task for the site's root page, which OnStarted later
 * activates. The four style properties read and write straight through to propertiesEditors. Each
 * change it reports pushes the styles into the template and refreshes the preview. Commit applies
 * the styles again, rebuilds the template information and saves the website.
 */
using System;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.Exceptions;
using ZalmeLin.ReportManagement;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Attributes;
using ZalmeLin.TemplateManagement.TemplateScheme;
using ZalmeLin.WebsiteManagement.Exceptions;
using ZalmeLin.WebsiteManagement.WebpagePreview;
using Website = ZalmeLin.WebsiteManagement.Website;
using Scheme = ZalmeLin.TemplateManagement.TemplateScheme.Scheme;
using IScheme = ZalmeLin.TemplateManagement.TemplateScheme.IScheme;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	/// <summary>
	/// <para>CustomizeTemplateStylesTask executes customizing template styles before template applienig.</para>
	/// </summary>
	public class CustomizeTemplateStylesTask : Task
	{
		#region Fields
		private Website					website;
        private ZalmeLin.TemplateManagement.CssModel.Css         css;
        WebpagePreviewTask previewTask = new WebpagePreviewTask();
        /// <summary>
        /// Holds the edited values; its ValuesChanged event is what drives every preview refresh.
        /// </summary>
        ZalmeLin.WebsiteManagement.TemplateOperations.CssEditableProperties.TemplateCssPropertiesEditors propertiesEditors = new ZalmeLin.WebsiteManagement.TemplateOperations.CssEditableProperties.TemplateCssPropertiesEditors();
		#endregion

		#region Constructors
		
		public CustomizeTemplateStylesTask()
		{
			TaskTitle = "Customize Styles";
			// Subscribed once here, so every edit reaches RefreshPreview for the whole life of the
			// task.
			propertiesEditors.ValuesChanged+=new EventHandler(propertiesEditors_ValuesChanged);
		}
		#endregion
		#region Task methods

		protected override void Commit()
		{
			base.Commit();
            website.Template.ApplyStyleChanges();
            // A new information is applied as on opening: the edited styles become the scheme's base,
            // which the colour scheme's Commit resets to and adjusts.
            website.TemplateInformation = website.Template.CreateTemplateInformation();
			Website.Save();
		}

		public void Apply()
		{
			Commit();
		}

		protected override void SetUp()
		{
			base.SetUp();
            // Website must be set before SetUp runs, and the style scheme must be a Scheme2, or
            // the cast throws InvalidCastException.
            IScheme scheme = this.Website.Template.StyleScheme;
            css = ((Scheme2)scheme).Css;
            propertiesEditors.Initialize(css);
            // Throws if the root page is not a Webpage.
            previewTask.Webpage = (Webpage)website.RootPage;
            // Added postponed here and only activated in OnStarted.
            this.AddPostponedChildren(previewTask, null);
            
        }


        public Website Website
        {
            get { return this.website; }
            set { website = value; }
        }

        /// <summary>
        /// Targets of the bindings set up in CustomizeTemplateStylesPartRight.
        /// </summary>
        public string FontFamily
        {
            get { return propertiesEditors.FontFamily; }
            set { propertiesEditors.FontFamily = value; }
        }

        public System.Drawing.Color Color
        {
            get { return propertiesEditors.Color; }
            set { propertiesEditors.Color = value; }
        }

        public System.Drawing.Color BackgroundColor
        {
            get { return propertiesEditors.BackgroundColor; }
            set { propertiesEditors.BackgroundColor = value; }
        }

        public string FontSize
        {
            get { return propertiesEditors.FontSize; }
            set { propertiesEditors.FontSize = value;}
        }

        private void RefreshPreview()
        {
            // Applied before the refresh so the preview shows the latest edits rather than the
            // previous state.
            website.Template.ApplyStyleChanges();
            previewTask.RefreshPreview();
        }

        protected override void OnStarted(EventArgs e)
        {
            base.OnStarted(e);
            previewTask.Activate();
        }

        private void propertiesEditors_ValuesChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        public void SwitchToCustomColorScheme()
        {
            // Finds or creates the colour-scheme task among the parent's children and activates
            // it; this needs a parent task in Context.
            Context.ParentTask.Children.Require(typeof(CreateCustomColourSchemeTemplateTask)).Activate();
        }

		#endregion

	}
}
