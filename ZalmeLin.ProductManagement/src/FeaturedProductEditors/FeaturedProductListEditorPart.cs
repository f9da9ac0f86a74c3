/*
 * Hosts an editor panel where products chosen from a category tree form the featured product list,
 * with an enable check box bound alongside it. BindControls builds the tree formatter, binds the
 * check box and this panel's ListChanged and ProductsInList members, snapshots the current
 * selection, then binds the tree to Categories and subscribes to selection changes. Each selection
 * change raises ProductsInListChanged and sets ListChanged. Apply raises the event again before
 * the base apply runs. Cancel restores the snapshot taken in BindControls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Janus.Windows.GridEX;

namespace ZalmeLin.ProductManagement.FeaturedProductEditors
{
	/// <summary>
	/// Summary description for FeaturedProductListEditorPart.
	/// </summary>
	public class FeaturedProductListEditorPart : BaseRowEditor
	{
		/// <summary>
		/// Backing delegate for ProductsInListChanged; the add and remove accessors below are
		/// synchronized on the instance.
		/// </summary>
		event EventHandler productsInListChanged;
		public event EventHandler ProductsInListChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{

				productsInListChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{

				productsInListChanged -= value;
			}
		}
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private TreeAndListFrame uctProduct;
		protected Janus.Windows.EditControls.UICheckBox cbxEnabled;
		private bool listChanged = false;


		private ZalmeLin.Framework.Binding.IItemsCollectionFormatter categoryProductFormatter = null;
		private object[] oldProductsInList = null;

		#region ctor

		public FeaturedProductListEditorPart()
			: base()
		{
			InitializeComponent();
		}
		#endregion
		protected override void BindControls()
		{
			this.categoryProductFormatter = new ZalmeLin.Framework.Binding.PropertyTypeBridge.ObjectToTreeNodeItemFormatter(new CategoryProductRender(ZalmeLin.ProductManagement.Catalogue.FeaturedProductListId), true);
			this.uctProduct.ListView.Clear();

			base.BindControls ();
			base.BindMember(this.cbxEnabled, "Checked", "Enabled" );
			base.BindMember(this, "ListChanged" );
			base.BindMember(this, "ProductsInList" );

			// Snapshot of the selection when binding runs; OnCancelOperation puts it back into the
			// control.
			this.oldProductsInList = this.uctProduct.SelectedItems;

			// bind the tree and list view to the data (must come after user
			// interface settings such as HideSelection, etc
			base.BindListProperty(this.uctProduct.TreeView, "Nodes", "Categories", this.categoryProductFormatter );
			uctProduct.SelectedObjectListChanged += new EventHandler(uctProduct_OnSelectedObjectListChanged);

		}

		#region public properties
		public object[] ProductsInList
		{
			get
			{
				return this.uctProduct.SelectedItems;
			}
			set
			{
				this.uctProduct.SelectedItems = value;
			}
		}
		public bool ListChanged
		{
			get
			{
				return listChanged;
			}
			set
			{
				listChanged = value;
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZalmeLin.ProductManagement.FeaturedProductEditors.FeaturedProductListEditorPart));
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.uctProduct = new ZalmeLin.ProductManagement.TreeAndListFrame();
			this.cbxEnabled = new Janus.Windows.EditControls.UICheckBox();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.cbxEnabled);
			this.pnlControls.Controls.Add(this.uctProduct);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(640, 464);
			this.pnlControls.Controls.SetChildIndex(this.uctProduct, 0);
			this.pnlControls.Controls.SetChildIndex(this.cbxEnabled, 0);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Location = new System.Drawing.Point(0, 21);
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Size = new System.Drawing.Size(640, 443);
			this.uiTabPage1.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTabPage1.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTabPage1.TabIndex = 1;
			this.uiTabPage1.Text = "Products";
			// 
			// uctProduct
			// 
			this.uctProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.uctProduct.AvailableListCaption = " Available Products";
			this.uctProduct.AvailableListCaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.uctProduct.AvailableListCaptionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.uctProduct.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.uctProduct.CaptionHeight = 20;
			this.uctProduct.CaptionTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uctProduct.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uctProduct.LazyReading = true;
			this.uctProduct.Location = new System.Drawing.Point(8, 8);
			this.uctProduct.Name = "uctProduct";
			this.uctProduct.SelectedItems = new object[0];
			this.uctProduct.SelectedListCaption = " Featured Products";
			this.uctProduct.SelectedListCaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.uctProduct.SelectedListCaptionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.uctProduct.Size = new System.Drawing.Size(624, 408);
			this.uctProduct.TabIndex = 1;
			// 
			// cbxEnabled
			// 
			this.cbxEnabled.Location = new System.Drawing.Point(24, 64);
			this.cbxEnabled.Name = "cbxEnabled";
			this.cbxEnabled.ShowFocusRectangle = false;
			this.cbxEnabled.Size = new System.Drawing.Size(280, 23);
			this.cbxEnabled.TabIndex = 0;
			this.cbxEnabled.Text = "Enable list for website use";
			this.cbxEnabled.Visible = false;
			// 
			// FeaturedProductsEditor
			// 
			this.Name = "FeaturedProductsEditor";
			this.Size = new System.Drawing.Size(640, 504);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region event processing

		/// <summary>
		/// Runs for every selection change in the control; setting ListChanged lets the bound
		/// member report that the list was edited.
		/// </summary>
		private void uctProduct_OnSelectedObjectListChanged(object sender, EventArgs e)
		{
			this.OnProductsInListChanged();
			this.ListChanged = true;
		}
		protected override void OnApplyOperation()
		{
			this.OnProductsInListChanged();
			base.OnApplyOperation ();
		}
		protected override void OnCancelOperation()
		{
			// Reverts the control to the selection saved in BindControls before the base cancel
			// runs.
			this.uctProduct.ReplaceItems(this.oldProductsInList);
			base.OnCancelOperation ();
		}
		protected virtual void OnProductsInListChanged()
		{
			// The delegate is null when nothing has subscribed, so it is checked before being
			// invoked.
			if( productsInListChanged != null ) productsInListChanged( this, EventArgs.Empty );
		}
		#endregion
	}
}
