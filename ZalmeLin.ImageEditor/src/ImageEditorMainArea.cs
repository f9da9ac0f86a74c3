/*
 * Shows an image in a picture box under a toolbar of link labels for adding, deleting, undoing and
 * reverting changes, as a ControlledPage. BindControls hands each control, with one of its
 * property or event names and a member name, to the base page's BindMember. On Load and on every
 * resize, AdjustLinks centers the links vertically in the toolbar, with add and delete at the left
 * and undo and revert at the right edge.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using Janus.Windows.ExplorerBar;

namespace ZalmeLin.ImageEditor
{
	public class ImageEditorMainArea : ControlledPage
	{
	    private Janus.Windows.ExplorerBar.ExplorerBar explorerBar1;
        private System.Windows.Forms.PictureBox pbTransformedPicture;
        
        
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ZalmeLin.Framework.Components.LinkLabelEx lblDeleteImage;
        private ZalmeLin.Framework.Components.LinkLabelEx lblAddImage;
        private ZalmeLin.Framework.Components.LinkLabelEx lblUndoLastChange;
        private System.Windows.Forms.ToolTip toolTip1;
        private ZalmeLin.Framework.Components.LinkLabelEx lblRevertAllChanges;
        
        
		private System.ComponentModel.IContainer components;

		public ImageEditorMainArea()
		{
			InitializeComponent();
            this.pbTransformedPicture.TabStop = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes toolTip1, because toolTip1 was created with
			// it.
			if (disposing) if (components != null) components.Dispose();
            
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageEditorMainArea));
            this.explorerBar1 = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.lblRevertAllChanges = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.lblUndoLastChange = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.lblAddImage = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.lblDeleteImage = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.pbTransformedPicture = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.explorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBar1
            // 
            this.explorerBar1.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.explorerBar1.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.explorerBar1.BackgroundFormatStyle.BackgroundGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.Vertical;
            this.explorerBar1.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
            this.explorerBar1.Controls.Add(this.lblRevertAllChanges);
            this.explorerBar1.Controls.Add(this.lblUndoLastChange);
            this.explorerBar1.Controls.Add(this.lblAddImage);
            this.explorerBar1.Controls.Add(this.lblDeleteImage);
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Size = new System.Drawing.Size(547, 32);
            this.explorerBar1.TabIndex = 0;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.explorerBar1.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
            // 
            // lblRevertAllChanges
            // 
            this.lblRevertAllChanges.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblRevertAllChanges.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRevertAllChanges.BackColor = System.Drawing.Color.Transparent;
            this.lblRevertAllChanges.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.lblRevertAllChanges.Image = ((System.Drawing.Image)(resources.GetObject("lblRevertAllChanges.Image")));
            this.lblRevertAllChanges.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Top;
            this.lblRevertAllChanges.ImageSize = new System.Drawing.Size(16, 16);
            this.lblRevertAllChanges.ImageTextSpacing = 3;
            this.lblRevertAllChanges.LinkArea = new System.Windows.Forms.LinkArea(0, 16);
            this.lblRevertAllChanges.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lblRevertAllChanges.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
            this.lblRevertAllChanges.LinkText = "Undo All Changes";
            this.lblRevertAllChanges.Location = new System.Drawing.Point(288, 8);
            this.lblRevertAllChanges.Name = "lblRevertAllChanges";
            this.lblRevertAllChanges.Size = new System.Drawing.Size(112, 16);
            this.lblRevertAllChanges.TabIndex = 2;
            this.lblRevertAllChanges.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
            this.toolTip1.SetToolTip(this.lblRevertAllChanges, "Delete Image");
            this.lblRevertAllChanges.Visible = false;
            this.lblRevertAllChanges.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // lblUndoLastChange
            // 
            this.lblUndoLastChange.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblUndoLastChange.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUndoLastChange.BackColor = System.Drawing.Color.Transparent;
            this.lblUndoLastChange.DisabledLinkColor = System.Drawing.Color.Transparent;
            this.lblUndoLastChange.Image = ((System.Drawing.Image)(resources.GetObject("lblUndoLastChange.Image")));
            this.lblUndoLastChange.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Top;
            this.lblUndoLastChange.ImageSize = new System.Drawing.Size(16, 16);
            this.lblUndoLastChange.ImageTextSpacing = 3;
            this.lblUndoLastChange.LinkArea = new System.Windows.Forms.LinkArea(0, 16);
            this.lblUndoLastChange.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lblUndoLastChange.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
            this.lblUndoLastChange.LinkText = "Undo Last Change";
            this.lblUndoLastChange.Location = new System.Drawing.Point(408, 8);
            this.lblUndoLastChange.Name = "lblUndoLastChange";
            this.lblUndoLastChange.Size = new System.Drawing.Size(115, 16);
            this.lblUndoLastChange.TabIndex = 3;
            this.lblUndoLastChange.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
            this.toolTip1.SetToolTip(this.lblUndoLastChange, "Undo last change");
            this.lblUndoLastChange.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // lblAddImage
            // 
            this.lblAddImage.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblAddImage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblAddImage.BackColor = System.Drawing.Color.Transparent;
            this.lblAddImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.lblAddImage.Image = ((System.Drawing.Image)(resources.GetObject("lblAddImage.Image")));
            this.lblAddImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Top;
            this.lblAddImage.ImageSize = new System.Drawing.Size(16, 16);
            this.lblAddImage.ImageTextSpacing = 3;
            this.lblAddImage.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
            this.lblAddImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lblAddImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
            this.lblAddImage.LinkText = "Add Image";
            this.lblAddImage.Location = new System.Drawing.Point(24, 8);
            this.lblAddImage.Name = "lblAddImage";
            this.lblAddImage.Size = new System.Drawing.Size(88, 16);
            this.lblAddImage.TabIndex = 0;
            this.lblAddImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
            this.toolTip1.SetToolTip(this.lblAddImage, "Add Image");
            this.lblAddImage.Visible = false;
            this.lblAddImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // lblDeleteImage
            // 
            this.lblDeleteImage.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblDeleteImage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDeleteImage.BackColor = System.Drawing.Color.Transparent;
            this.lblDeleteImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.lblDeleteImage.Image = ((System.Drawing.Image)(resources.GetObject("lblDeleteImage.Image")));
            this.lblDeleteImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Top;
            this.lblDeleteImage.ImageSize = new System.Drawing.Size(16, 16);
            this.lblDeleteImage.ImageTextSpacing = 3;
            this.lblDeleteImage.LinkArea = new System.Windows.Forms.LinkArea(0, 12);
            this.lblDeleteImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lblDeleteImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
            this.lblDeleteImage.LinkText = "Delete Image";
            this.lblDeleteImage.Location = new System.Drawing.Point(120, 8);
            this.lblDeleteImage.Name = "lblDeleteImage";
            this.lblDeleteImage.Size = new System.Drawing.Size(88, 16);
            this.lblDeleteImage.TabIndex = 1;
            this.lblDeleteImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Center;
            this.toolTip1.SetToolTip(this.lblDeleteImage, "Delete Image");
            this.lblDeleteImage.Visible = false;
            this.lblDeleteImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // pbTransformedPicture
            // 
            this.pbTransformedPicture.BackColor = System.Drawing.Color.White;
            this.pbTransformedPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTransformedPicture.Location = new System.Drawing.Point(0, 32);
            this.pbTransformedPicture.Name = "pbTransformedPicture";
            this.pbTransformedPicture.Size = new System.Drawing.Size(547, 248);
            this.pbTransformedPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTransformedPicture.TabIndex = 17;
            this.pbTransformedPicture.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Image Files(*.BMP;*.JPG;*.GIF; *.PNG; *.TIF)|*.BMP;*.JPG;*.GIF;*.PNG;*.TIF|All fil" +
                "es (*.*)|*.*";
            // 
            // ImageEditorMainArea
            // 
            this.Controls.Add(this.pbTransformedPicture);
            this.Controls.Add(this.explorerBar1);
            this.Name = "ImageEditorMainArea";
            this.Size = new System.Drawing.Size(547, 280);
            this.Load += new System.EventHandler(this.ImageEditorMainArea_Load);
            this.SizeChanged += new System.EventHandler(this.ImageEditorMainArea_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.explorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        protected override void BindControls()
        {
            base.BindControls();
            BindMember(this.pbTransformedPicture, "Image", "CurrentImage");
            BindMember(this.lblUndoLastChange, "Enabled", "HasUndo");
            BindMember(this.lblUndoLastChange, "LinkClicked", "UndoLastChange");
            BindMember(this.lblDeleteImage, "LinkClicked", "DeleteImage");
            BindMember(this.lblDeleteImage, "Enabled", "DeleteImageOperationEnable");

            BindMember(lblAddImage, "LinkClicked", "AddSpecificImage");
            // The add, delete and revert links share one visibility member, so they show or hide
            // together.
            BindMember(this.lblAddImage, "Visible", "AddRemoreOperationVisible");
            BindMember(this.lblDeleteImage, "Visible", "AddRemoreOperationVisible");
            BindMember(this.lblRevertAllChanges, "LinkClicked", "RevertAllChanges");
            BindMember(this.lblRevertAllChanges, "Enabled", "RevertAllChangesEnable");
            BindMember(this.lblRevertAllChanges, "Visible", "AddRemoreOperationVisible");
        }

       

        
        private void ImageEditorMainArea_Load(object sender, EventArgs e)
        {
            AdjustLinks();
        }

        private void AdjustLinks()
        {
            int padding = 10;
            // With the bar 32 high and the labels 16 high, y = 16 - 8 = 8.
            int y = (explorerBar1.Height / 2) - (lblAddImage.Height / 2);
    
            lblAddImage.Location = new Point(padding, y);
            // Delete is placed from add's Right, so add must be placed first; with add at 10 and
            // 88 wide, delete lands at 108.
            lblDeleteImage.Location = new Point(lblAddImage.Right + padding, y);
            // Uses the page's Width, which the top-docked bar spans; at 547 wide the link lands at
            // 547 - 115 - 10 = 422.
            lblUndoLastChange.Location = new Point(Width - lblUndoLastChange.Width - padding, y);
            // Revert is placed from undo's new X, so undo must be placed first; here 422 - 112 -
            // 10 = 300.
            lblRevertAllChanges.Location = new Point(lblUndoLastChange.Location.X - lblRevertAllChanges.Width - padding, y);

        }

        private void ImageEditorMainArea_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes the positions so the right-hand links follow the new width.
            AdjustLinks();
        }
     
    }
}
