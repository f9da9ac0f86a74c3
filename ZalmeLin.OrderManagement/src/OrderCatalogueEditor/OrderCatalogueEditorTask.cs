/*
 * Provides an edit task for an order catalogue whose model is read from ObjectEditor.Model and
 * cast to OrderCatalogue. On SetUp it archives the catalogue's orders and queues an
 * OrderGroupEditorTask as a postponed child. When activation finishes on this task, that child is
 * required and activated once. The 24x24 icon list built by the designer code is registered as a
 * named resource.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using System.Drawing;
using System.Resources;
using ZalmeLin.OrderManagement.OrderGroupEditor;

namespace ZalmeLin.OrderManagement.OrderCatalogueEditor
{
    public class OrderCatalogueEditorTask : Task
    {
        #region fields			

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region resources

        protected System.Windows.Forms.ImageList iltIcons24x24;

        #endregion

        #region states

        private bool legendVisible;
        #endregion

        #endregion

        #region constructors

        public OrderCatalogueEditorTask(IContainer container)
        {
            // Adding itself to the container first ties this task's disposal to the container's
            // lifetime; the designer components are created afterwards.
            container.Add(this);
            InitializeComponent();
        }

        public OrderCatalogueEditorTask()
        {
            InitializeComponent();
        }

        #endregion
        #region methods
        
        #region base clas overrides

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from finalization; the
            // base class always gets its call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new
                                  System.Resources.ResourceManager(typeof(OrderCatalogueEditorTask));
            this.iltIcons24x24 = new System.Windows.Forms.ImageList(components);

            //
            // iltIcons24x24
            //
            this.iltIcons24x24.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iltIcons24x24.ImageSize = new System.Drawing.Size(24, 24);
            this.iltIcons24x24.ImageStream =
                                  ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltIcons24x24.ImageStream")));
            this.iltIcons24x24.TransparentColor = System.Drawing.Color.Transparent;
        }
        #endregion
        #region tasks overrides

        protected override void SetUp()
        {
            base.SetUp();
            // This step goes through the OrderCatalogue property, so ObjectEditor.Model must
            // already hold an OrderCatalogue here.
            OrderCatalogue.ArchiveOrders();

            // The group editor is only queued here with a null argument; it is activated in
            // ActivationProcessEndedOnThisTask.
            AddPostponedChildren(new OrderGroupEditorTask(), (object)null);
        }

        public bool LegendVisible
        {
            get
            {
                return this.legendVisible;
            }
            set
            {
                // The setter only stores the flag; nothing is redrawn or notified.
                this.legendVisible = value;

            }
        }

        #endregion

        #region UI

        public void DoPrintOrder()
        {
        }

        public void DoPrintAllOrders()
        {
        }

        public void ShowOrderSettings()
        {
        }
        #endregion
        #endregion
        #region utility methods for derived classes

        #endregion

        #region delegated methods

        public Catalogue Catalogue
        {
            get
            {
                return OrderCatalogue.Catalogue;
            }
        }

        #endregion

        #endregion

        #region properties
        public OrderCatalogue OrderCatalogue
        {
            get
            {
                // A direct cast: a model of another type throws InvalidCastException, while a null
                // model returns null.
                return (OrderCatalogue)ObjectEditor.Model;
            }
        }
        #endregion

        /// <summary>
        /// redefine if there are actions to do after this task processes its requests
        /// can be used to change the focus of the ui and/or 
        /// the state of the model
        /// </summary>
        protected override void ActivationProcessEndedOnThisTask()
        {
            // Base processing runs first; then the OrderGroupEditorTask child queued in SetUp is
            // required and activated once, with this task passed as the caller.
            base.ActivationProcessEndedOnThisTask();
            // attivare il lavoro
            Children.Require(typeof(OrderGroupEditorTask)).RunActivateOnce(this);
        }
        protected override void RegistryResources()
        {
            base.RegistryResources();
            // The icon list must already exist, which both constructors ensure by calling
            // InitializeComponent.
            RegistryResource("OrdersImageList", iltIcons24x24);
        }
    }
}
