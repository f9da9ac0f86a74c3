using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.Actions;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes;
using ZalmeLin.Framework.CommonUtils;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	partial class ImageEditorPart {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.pbTransformedPicture = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pbTransformedPicture
			//
			this.pbTransformedPicture.Dock = DockStyle.Fill;
			this.pbTransformedPicture.Location = new System.Drawing.Point(0, 0);
			this.pbTransformedPicture.Name = "pbTransformedPicture";
			this.pbTransformedPicture.Size = new System.Drawing.Size(150, 150);
			this.pbTransformedPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbTransformedPicture.TabIndex = 18;
			this.pbTransformedPicture.TabStop = false;
			// 
			// ImageEditorPart
			// 
			this.Controls.Add(this.pbTransformedPicture);
			this.Name = "ImageEditorPart";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.PictureBox pbTransformedPicture;
		protected override void BindControls() {
			base.BindControls();
			BindMember(pbTransformedPicture, "Image", "ImageToDisplay");
		}
	}
}
