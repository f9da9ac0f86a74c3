/*
 * Lays out the media editor as a task UI: a coloured strip on top with Add and Clear links, a
 * centre panel that fills the space, and a right panel behind a three-pixel splitter. BindControls
 * ties the links' clicks, Clear's enabled state and the two panels' visibility to named members.
 * RegistryTargetUis offers the centre and right panels as the places where other parts are shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaEditor
{
	/// <summary>
	/// Summary description for MediaEditor.
	/// </summary>
    public class MediaEditorPart : TaskUiContext
	{
        #region designer components

		private Panel pnlTop;
		private LinkLabelEx lblAddImage;
        private LinkLabelEx lblDeleteImage;
        private Panel pnlRight;
        private Splitter splitter1;
        private Panel pnlCenter;
		private System.ComponentModel.Container components = null;

        #endregion	

		public MediaEditorPart()
		{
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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaEditorPart));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblAddImage = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.lblDeleteImage = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
            this.pnlTop.Controls.Add(this.lblAddImage);
            this.pnlTop.Controls.Add(this.lblDeleteImage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(808, 32);
            this.pnlTop.TabIndex = 4;
            // 
            // lblAddImage
            // 
            this.lblAddImage.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblAddImage.BackColor = System.Drawing.Color.Transparent;
            this.lblAddImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.lblAddImage.Image = ((System.Drawing.Image)(resources.GetObject("lblAddImage.Image")));
            this.lblAddImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.South;
            this.lblAddImage.ImageSize = new System.Drawing.Size(16, 16);
            this.lblAddImage.ImageTextSpacing = 3;
            this.lblAddImage.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lblAddImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lblAddImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
            this.lblAddImage.LinkText = "Add";
            this.lblAddImage.Location = new System.Drawing.Point(8, 8);
            this.lblAddImage.Name = "lblAddImage";
            this.lblAddImage.Size = new System.Drawing.Size(56, 16);
            this.lblAddImage.TabIndex = 2;
            this.lblAddImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.NorthWest;
            this.lblAddImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // lblDeleteImage
            // 
            this.lblDeleteImage.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblDeleteImage.BackColor = System.Drawing.Color.Transparent;
            this.lblDeleteImage.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.lblDeleteImage.Image = ((System.Drawing.Image)(resources.GetObject("lblDeleteImage.Image")));
            this.lblDeleteImage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.South;
            this.lblDeleteImage.ImageSize = new System.Drawing.Size(16, 16);
            this.lblDeleteImage.ImageTextSpacing = 3;
            this.lblDeleteImage.LinkArea = new System.Windows.Forms.LinkArea(0, 5);
            this.lblDeleteImage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.lblDeleteImage.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(94)), ((System.Byte)(133)));
            this.lblDeleteImage.LinkText = "Clear";
            this.lblDeleteImage.Location = new System.Drawing.Point(72, 8);
            this.lblDeleteImage.Name = "lblDeleteImage";
            this.lblDeleteImage.Size = new System.Drawing.Size(88, 16);
            this.lblDeleteImage.TabIndex = 3;
            this.lblDeleteImage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.NorthWest;
            this.lblDeleteImage.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(592, 32);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(216, 568);
            this.pnlRight.TabIndex = 9;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.White;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(589, 32);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 568);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(0, 32);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(589, 568);
            this.pnlCenter.TabIndex = 11;
            // 
            // MediaEditorPart
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlTop);
            this.Name = "MediaEditorPart";
            this.Size = new System.Drawing.Size(808, 600);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region data binding methods
        protected override void BindControls()
        {
            base.BindControls();
            BindMember(lblAddImage, "LinkClicked", "AddMediaFile");
            BindMember(lblDeleteImage, "LinkClicked", "RemoveMediaFile");
            BindMember(lblDeleteImage, "Enabled", "CanRemoveMediaFile");
            // When pnlRight or pnlTop is hidden, the centre panel is docked with Fill and takes
            // the space they free.
            BindMember(pnlRight, "Visible", "NeedRightPlace");
            BindMember(pnlTop, "Visible", "NeedTopPlace");
        }

        #endregion

        protected override void RegistryTargetUis()
        {
            base.RegistryTargetUis(); 
            // The base registration runs first, then the two panels are added under the Center and
            // Right part names.
            RegistryTargetUi(TaskUiPartName.Center, pnlCenter);
            RegistryTargetUi(TaskUiPartName.Right, pnlRight);
        }
    }
}
