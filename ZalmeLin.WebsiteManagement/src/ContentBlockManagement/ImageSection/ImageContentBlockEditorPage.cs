/*
 * Editor page for the image block that adds no controls of its own. Besides the base targets, it
 * registers its common tab under the target name "MediaLibraryCenterPart". BindControls only
 * forwards to the base.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection
{
    public class ImageContentBlockEditorPage : ContentBlockEditorPage
    {
        #region Fields
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors
        public ImageContentBlockEditorPage()
        {
            InitializeComponent();
            InitMainTab();
        }
        #endregion

        #region Methods overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImageContentBlockEditorPage
            // 
            this.Name = "ImageContentBlockEditorPage";
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        protected override void BindControls()
        {
            base.BindControls();
        }

        protected override void RegistryTargetUis()
        {
            base.RegistryTargetUis();
            // Places the tpCommon tab under the target name "MediaLibraryCenterPart".
            RegistryTargetUi("MediaLibraryCenterPart", tpCommon);
        }
        #endregion
    }
}
