/*
 * Edits a report catalogue as a task whose model is the object editor's model, viewed as a
 * ReportCatalogue. SetUp adds a report group editor as a postponed child, and the end of this
 * task's own activation requires that child and activates it once. A 24x24 icon list is loaded
 * from this type's embedded resources and registered as the shared resource "ReportImageList".
 */
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.ReportManagement.ReportGroupEditor;
using ZalmeLin.Framework;

namespace ZalmeLin.ReportManagement.ReportCatalogueEditor
{
    public class ReportCatalogueEditorTask : Task
    {
        #region Class Data
        #region Constants
        #endregion // Constants
        #region Fields
        /// <summary>
        /// Filled in InitializeComponent and published by RegistryResources, so it must exist
        /// before registration.
        /// </summary>
        protected System.Windows.Forms.ImageList iltIcons24x24;
        private System.ComponentModel.IContainer components;
        private bool legendVisible = false;
        #endregion // Fields
        #region Construction/Destruction
        public ReportCatalogueEditorTask()
        {
            InitializeComponent();
        }
        #endregion // Construction/Destruction
        #region Properties
        public bool LegendVisible
        {
            get
            {
                return this.legendVisible;
            }
            set
            {
                this.legendVisible = value;
            }
            
        }
        #endregion // Properties
        #region Events
        #endregion // Events
        #region Commands
        #endregion // Commands
        #region Command Handlers
        public void DoPrintOrder()
        {
        }
        public void DoPrintAllOrders()
        {
        }
        public void ShowOrderSettings()
        {
        }
        #endregion // Command Handlers
        #endregion // Class Data
        #region Helper Methods
        /// <summary>
        /// The image stream is read from resources keyed by this type, under
        /// "iltIcons24x24.ImageStream".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportCatalogueEditorTask));
            this.iltIcons24x24 = new System.Windows.Forms.ImageList(this.components);
            //
            // iltIcons24x24
            //
            this.iltIcons24x24.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iltIcons24x24.ImageSize = new System.Drawing.Size(24, 24);
            this.iltIcons24x24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltIcons24x24.ImageStream")));
            this.iltIcons24x24.TransparentColor = System.Drawing.Color.Transparent;
        }
        #endregion // Helper Methods
        #region Properties
        public ProductManagement.Catalogue Catalogue 
        { 
            get 
            {
                // Goes through ReportCatalogue, so a null model surfaces here as a
                // NullReferenceException.
                return this.ReportCatalogue.Catalogue;
            }
        }
        public ReportCatalogue ReportCatalogue 
        {
            get
            {
                // An explicit cast: a model of another type throws InvalidCastException, while a
                // null model passes through as null.
                return (ReportCatalogue)this.ObjectEditor.Model;
            }
        }
        #endregion // Properties
        #region Event Handlers
        protected override void ActivationProcessEndedOnThisTask()
        {
            base.ActivationProcessEndedOnThisTask ();
            // The base handling runs first; the child added in SetUp is then activated, with this
            // task passed in.
            this.Children.Require(typeof(ZalmeLin.ReportManagement.ReportGroupEditor.ReportGroupEditorTask)).RunActivateOnce(this);
        }
        #endregion // Event Handlers
        #region Registry Editor overriden methods
        protected override void RegistryResources()
        {
            base.RegistryResources();
            // Registered after the base resources so the icon list joins them under its own key.
            this.RegistryResource("ReportImageList", this.iltIcons24x24);
        }
        #endregion // Registry Editor overridden methods
        #region Command Handling and Processing

        protected override void SetUp()
        {
            base.SetUp();
            this.AddPostponedChildren(new ZalmeLin.ReportManagement.ReportGroupEditor.ReportGroupEditorTask(), null);
        }

        #endregion
        #region Public Interface
        #endregion // Public Interface
    }
}
