/*
 * Shows the catalogue's categories and products in a lazily read tree and binds the tree to a
 * model. Its nodes are bound to the list named Categories and its selected node to SelectedItem,
 * the names of two properties that CatalogueHyperlinkSelectorTask exposes. One formatter converts
 * items to tree nodes for both bindings. A label above the tree reports an empty catalogue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.ProductManagement.CatalogueHyperlinkSelector
{
	/// <summary>
	/// Summary description for CatalogueHyperlinkSelectorPart.
	/// </summary>
	public class CatalogueHyperlinkSelectorPart : UiPart
	{
		/// <summary>
		/// Shared by both bindings so that listed nodes and the selected node go through the same
		/// render.
		/// </summary>
		private IItemsCollectionFormatter categoryProductFormatter = new ObjectToTreeNodeItemFormatter(new CategoryProductRender(), true);

		private ZalmeLin.Framework.Components.TreeViewEx tvCatalogueStructure;
		private System.Windows.Forms.ImageList llIcons;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblNoCategory;
		/// <summary>
		/// Its one-pixel dock padding and background colour show as a thin frame around the label
		/// and the tree.
		/// </summary>
		private System.Windows.Forms.Panel pnlBack;

		public CatalogueHyperlinkSelectorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CatalogueHyperlinkSelectorPart));
			this.tvCatalogueStructure = new ZalmeLin.Framework.Components.TreeViewEx();
			this.llIcons = new System.Windows.Forms.ImageList(this.components);
			this.lblNoCategory = new System.Windows.Forms.Label();
			this.pnlBack = new System.Windows.Forms.Panel();
			this.pnlBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvCatalogueStructure
			// 
			this.tvCatalogueStructure.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvCatalogueStructure.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvCatalogueStructure.HideSelection = false;
			this.tvCatalogueStructure.ImageList = this.llIcons;
			this.tvCatalogueStructure.LazyReading = true;
			this.tvCatalogueStructure.Location = new System.Drawing.Point(1, 1);
			this.tvCatalogueStructure.Name = "tvCatalogueStructure";
			this.tvCatalogueStructure.Size = new System.Drawing.Size(214, 148);
			this.tvCatalogueStructure.TabIndex = 0;
			// 
			// llIcons
			// 
			this.llIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.llIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("llIcons.ImageStream")));
			this.llIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblNoCategory
			// 
			this.lblNoCategory.BackColor = System.Drawing.Color.White;
			this.lblNoCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNoCategory.Location = new System.Drawing.Point(1, 1);
			this.lblNoCategory.Name = "lblNoCategory";
			this.lblNoCategory.Size = new System.Drawing.Size(214, 23);
			this.lblNoCategory.TabIndex = 1;
			this.lblNoCategory.Text = "   No categories found";
			this.lblNoCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNoCategory.Visible = false;
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlBack.Controls.Add(this.lblNoCategory);
			this.pnlBack.Controls.Add(this.tvCatalogueStructure);
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.DockPadding.All = 1;
			this.pnlBack.Location = new System.Drawing.Point(0, 0);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(216, 150);
			this.pnlBack.TabIndex = 2;
			// 
			// CatalogueHyperlinkSelectorPart
			// 
			this.Controls.Add(this.pnlBack);
			this.Name = "CatalogueHyperlinkSelectorPart";
			this.Size = new System.Drawing.Size(216, 150);
			this.pnlBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The base bindings run first, then the tree's node list, then its selection.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			BindListProperty (tvCatalogueStructure, "Nodes", "Categories", categoryProductFormatter);
			BindProperty (tvCatalogueStructure, "SelectedNode", "SelectedItem", categoryProductFormatter);

			// Shown only when the tree held no nodes at the moment of binding.
			lblNoCategory.Visible = (tvCatalogueStructure.Nodes.Count == 0);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			ExpandWebsiteStructure ();
		}

		private void ExpandWebsiteStructure()
		{
		}
	}
}
