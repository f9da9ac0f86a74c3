/*
 * A product image editing surface. A left column holds Add, Change and Clear links above a
 * borderless list of 120×120 thumbnails. A "Preview" header sits beside it, and pnlEditor fills
 * the rest. BindControls wires the list and the links to the ProductMediaContentEditorTask.
 * RegistryTargetUis offers pnlEditor as the host for another part.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.MediaLibraryService;


namespace ZalmeLin.ProductManagement.ProductMediaContentEditor
{
	public class ProductMediaContentEditorPart : TaskUiContext
	{
		#region Control declare

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlMediaListEditor;
        protected System.Windows.Forms.Panel pnlContent;
        protected System.Windows.Forms.Panel pnlBorder;
		private System.Windows.Forms.ImageList iltMain;
		private System.Windows.Forms.Panel pnlEditor;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlTop;
		private ZalmeLin.Framework.Components.LinkLabelEx lblChangeImage;
		private ZalmeLin.Framework.Components.LinkLabelEx lblClearImage;
		private ZalmeLin.Framework.Components.LinkLabelEx lblAddNewImage;
		protected ZalmeLin.Framework.Components.ListViewEx lvwImages;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel4;

		#endregion

		#region Render object Property

		/// <summary>
		/// Stays null until BindControls runs.
		/// </summary>
		private ProductMediaContentRender mediaContentRender = null;
		public ProductMediaContentRender MediaContentRender
		{
			get
			{
				return mediaContentRender;
			}
		}
		#endregion

		#region Bridget Object
		private IItemsCollectionFormatter mediaContentViewFormatter = null;
		#endregion

		#region Constructor
		public ProductMediaContentEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

#region Code Gen
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductMediaContentEditorPart));
			this.pnlMediaListEditor = new System.Windows.Forms.Panel();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.pnlBorder = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lvwImages = new ZalmeLin.Framework.Components.ListViewEx();
			this.iltMain = new System.Windows.Forms.ImageList(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblChangeImage = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lblClearImage = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lblAddNewImage = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlEditor = new System.Windows.Forms.Panel();
			this.pnlMediaListEditor.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.pnlBorder.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMediaListEditor
			// 
			this.pnlMediaListEditor.BackColor = System.Drawing.Color.White;
			this.pnlMediaListEditor.Controls.Add(this.pnlContent);
			this.pnlMediaListEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMediaListEditor.Location = new System.Drawing.Point(0, 0);
			this.pnlMediaListEditor.Name = "pnlMediaListEditor";
			this.pnlMediaListEditor.Size = new System.Drawing.Size(760, 536);
			this.pnlMediaListEditor.TabIndex = 8;
			// 
			// pnlContent
			// 
			this.pnlContent.BackColor = System.Drawing.Color.White;
			this.pnlContent.Controls.Add(this.pnlBorder);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Location = new System.Drawing.Point(0, 0);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new System.Drawing.Size(760, 536);
			this.pnlContent.TabIndex = 15;
			// 
			// pnlBorder
			// 
			this.pnlBorder.BackColor = System.Drawing.Color.White;
			this.pnlBorder.Controls.Add(this.panel3);
			this.pnlBorder.Controls.Add(this.panel2);
			this.pnlBorder.Controls.Add(this.panel1);
			this.pnlBorder.Controls.Add(this.pnlEditor);
			this.pnlBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBorder.Location = new System.Drawing.Point(0, 0);
			this.pnlBorder.Name = "pnlBorder";
			this.pnlBorder.Size = new System.Drawing.Size(760, 536);
			this.pnlBorder.TabIndex = 14;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.panel3.Location = new System.Drawing.Point(194, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(566, 32);
			this.panel3.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Preview";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(192, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(2, 536);
			this.panel2.TabIndex = 10;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(2, 32);
			this.panel4.TabIndex = 12;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.lvwImages);
			this.panel1.Controls.Add(this.pnlTop);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(192, 536);
			this.panel1.TabIndex = 9;
			// 
			// lvwImages
			// 
			this.lvwImages.BackColor = System.Drawing.Color.White;
			this.lvwImages.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvwImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwImages.FullRowSelect = true;
			this.lvwImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwImages.HideSelection = false;
			this.lvwImages.LargeImageList = this.iltMain;
			this.lvwImages.Location = new System.Drawing.Point(0, 32);
			this.lvwImages.MultiSelect = false;
			this.lvwImages.Name = "lvwImages";
			this.lvwImages.SelectedItem = null;
			this.lvwImages.Size = new System.Drawing.Size(192, 504);
			this.lvwImages.SmallImageList = this.iltMain;
			this.lvwImages.TabIndex = 10;
			// 
			// iltMain
			// 
			this.iltMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.iltMain.ImageSize = new System.Drawing.Size(120, 120);
			this.iltMain.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.pnlTop.Controls.Add(this.lblChangeImage);
			this.pnlTop.Controls.Add(this.lblClearImage);
			this.pnlTop.Controls.Add(this.lblAddNewImage);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(192, 32);
			this.pnlTop.TabIndex = 9;
			// 
			// lblChangeImage
			// 
			this.lblChangeImage.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblChangeImage.BackColor = System.Drawing.Color.Transparent;
			this.lblChangeImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
			this.lblChangeImage.Image = ((System.Drawing.Image)(resources.GetObject("lblChangeImage.Image")));
			this.lblChangeImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lblChangeImage.ImageSize = new System.Drawing.Size(16, 16);
			this.lblChangeImage.ImageTextSpacing = 3;
			this.lblChangeImage.LinkArea = new System.Windows.Forms.LinkArea(0, 6);
			this.lblChangeImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblChangeImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
			this.lblChangeImage.LinkText = "Change";
			this.lblChangeImage.Location = new System.Drawing.Point(64, 8);
			this.lblChangeImage.Name = "lblChangeImage";
			this.lblChangeImage.Size = new System.Drawing.Size(64, 16);
			this.lblChangeImage.TabIndex = 4;
			this.lblChangeImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
			this.lblChangeImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// lblClearImage
			// 
			this.lblClearImage.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblClearImage.BackColor = System.Drawing.Color.Transparent;
			this.lblClearImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
			this.lblClearImage.Image = ((System.Drawing.Image)(resources.GetObject("lblClearImage.Image")));
			this.lblClearImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lblClearImage.ImageSize = new System.Drawing.Size(16, 16);
			this.lblClearImage.ImageTextSpacing = 3;
			this.lblClearImage.LinkArea = new System.Windows.Forms.LinkArea(0, 5);
			this.lblClearImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblClearImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
			this.lblClearImage.LinkText = "Clear";
			this.lblClearImage.Location = new System.Drawing.Point(132, 8);
			this.lblClearImage.Name = "lblClearImage";
			this.lblClearImage.Size = new System.Drawing.Size(88, 16);
			this.lblClearImage.TabIndex = 5;
			this.lblClearImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
			this.lblClearImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// lblAddNewImage
			// 
			this.lblAddNewImage.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblAddNewImage.BackColor = System.Drawing.Color.Transparent;
			this.lblAddNewImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
			this.lblAddNewImage.Image = ((System.Drawing.Image)(resources.GetObject("lblAddNewImage.Image")));
			this.lblAddNewImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lblAddNewImage.ImageSize = new System.Drawing.Size(16, 16);
			this.lblAddNewImage.ImageTextSpacing = 3;
			this.lblAddNewImage.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
			this.lblAddNewImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblAddNewImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
			this.lblAddNewImage.LinkText = "Add";
			this.lblAddNewImage.Location = new System.Drawing.Point(8, 8);
			this.lblAddNewImage.Name = "lblAddNewImage";
			this.lblAddNewImage.Size = new System.Drawing.Size(56, 16);
			this.lblAddNewImage.TabIndex = 2;
			this.lblAddNewImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
			this.lblAddNewImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// pnlEditor
			// 
			this.pnlEditor.BackColor = System.Drawing.Color.White;
			this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEditor.Location = new System.Drawing.Point(0, 0);
			this.pnlEditor.Name = "pnlEditor";
			this.pnlEditor.Size = new System.Drawing.Size(760, 536);
			this.pnlEditor.TabIndex = 7;
			// 
			// ProductMediaContentEditorPart
			// 
			this.Controls.Add(this.pnlMediaListEditor);
			this.Name = "ProductMediaContentEditorPart";
			this.Size = new System.Drawing.Size(760, 536);
			this.pnlMediaListEditor.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.pnlBorder.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion
		#endregion

		#region Control Properties Binding
		protected override void BindControls()
		{
			// The cast throws if the bound task is any other type. The render and formatter are
			// built before the bindings below, which use the formatter.
			mediaContentRender = new ProductMediaContentRender((ProductMediaContentEditorTask)Task);
			mediaContentViewFormatter = new ObjectToListViewItemFormatter(MediaContentRender,true);
			base.BindControls();

			// The list draws from the task's thumbnail ImageList. The render's GetImageIndex
			// returns indexes into that same list.
			BindMember(lvwImages, "LargeImageList", "MediaItemImages");
			BindListProperty(lvwImages, "Items", "SortedMediaItems", mediaContentViewFormatter);
			// Selection goes through the same formatter that builds the items. Changing the
			// selection sets the task's SelectedMediaItem, which restarts the media editor for
			// that image.
			BindProperty(lvwImages, "SelectedItem", "SelectedMediaItem", mediaContentViewFormatter);
			BindMember(lblAddNewImage, "LinkClicked", "AddImage");
			BindMember(lblChangeImage, "LinkClicked", "ChangeImage");
			BindMember(lblClearImage, "LinkClicked", "ClearImage");
			
		}

		#endregion
		
		#region IInitializationCooperation Members

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis ();
			// Added after the base registrations, so the part registered under this name is placed
			// into pnlEditor.
			RegistryTargetUi("MediaLibraryCenterPart", pnlEditor);
		}
        

		#endregion

	}
}
