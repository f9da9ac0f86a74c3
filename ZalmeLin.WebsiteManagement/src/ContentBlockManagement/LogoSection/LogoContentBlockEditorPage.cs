/*
 * Provides the editing page for a logo block: it holds a single HTML editor that fills the common
 * tab. BindControls binds the editor's configuration and binds its HtmlText to the Text member of
 * the edited data. For a logo block, that Text is the value shared under the "logo" id.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.HtmlEditor;

#endregion


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection
{
    public class LogoContentBlockEditorPage : ContentBlockEditorPage
    {
        private ZalmeLin.HtmlEditor.HtmlEditorControl htmlEditorControl;

        private System.ComponentModel.Container components = null;

        public LogoContentBlockEditorPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Called after InitializeComponent, so the editor is already placed on the common tab
            // when the main tab is set up.
            InitMainTab();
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LogoContentBlockEditorPage));
			this.htmlEditorControl = new ZalmeLin.HtmlEditor.HtmlEditorControl();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 

			this.tcMain.Name = "tcMain";
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.htmlEditorControl);
			this.tpCommon.Location = new System.Drawing.Point(1, 21);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(508, 328);
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			// 
			// htmlEditorControl
			// 
			this.htmlEditorControl.BackColor = System.Drawing.Color.White;
			this.htmlEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlEditorControl.Location = new System.Drawing.Point(0, 0);
			this.htmlEditorControl.Name = "htmlEditorControl";

			this.htmlEditorControl.Size = new System.Drawing.Size(508, 328);
			this.htmlEditorControl.TabIndex = 11;

			// 
			// LogoContentBlockEditorPage
			// 
			this.Name = "LogoContentBlockEditorPage";
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void BindControls()
		{
            base.BindControls();
            // Uses the two-argument form, which names no separate source member, to hand the
            // editor its configuration.
            BindMember(this.htmlEditorControl, "HtmlEditorConfiguration");

			// Edits made in the editor's HtmlText flow to Text and from there into the shared logo
			// value.
			BindMember(this.htmlEditorControl, "HtmlText", "Text");

		}

	}
}
