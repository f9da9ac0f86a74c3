/*
 * The dialog of MediaLibraryTask: the library's images by file name, a Browse button for an image
 * file on disk, and OK and Cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.MediaLibrary
{
	public class MediaLibraryPart : UiPart
	{
		private System.Windows.Forms.Label lblFiles;
		private System.Windows.Forms.ListBox lbFiles;
		private System.Windows.Forms.Button butBrowse;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.ComponentModel.Container components = null;

		public MediaLibraryPart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblFiles = new System.Windows.Forms.Label();
			this.lbFiles = new System.Windows.Forms.ListBox();
			this.butBrowse = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFiles
			// 
			this.lblFiles.Location = new System.Drawing.Point(12, 12);
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Size = new System.Drawing.Size(336, 16);
			this.lblFiles.TabIndex = 0;
			this.lblFiles.Text = "Images of the media library:";
			// 
			// lbFiles
			// 
			this.lbFiles.Location = new System.Drawing.Point(12, 32);
			this.lbFiles.Name = "lbFiles";
			this.lbFiles.Size = new System.Drawing.Size(336, 186);
			this.lbFiles.TabIndex = 1;
			this.lbFiles.SelectedIndexChanged += new System.EventHandler(this.lbFiles_SelectedIndexChanged);
			// 
			// butBrowse
			// 
			this.butBrowse.Location = new System.Drawing.Point(12, 228);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new System.Drawing.Size(100, 24);
			this.butBrowse.TabIndex = 2;
			this.butBrowse.Text = "Browse...";
			this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(184, 228);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 3;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(268, 228);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "Cancel";
			// 
			// MediaLibraryPart
			// 
			this.Controls.Add(this.lblFiles);
			this.Controls.Add(this.lbFiles);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Name = "MediaLibraryPart";
			this.Size = new System.Drawing.Size(360, 264);
			this.ResumeLayout(false);
		}
		#endregion

		private MediaLibraryTask Controller
		{
			// Assumes the part runs under a MediaLibraryTask.
			get { return (MediaLibraryTask)GetController(); }
		}

		protected override void BindControls()
		{
			base.BindControls();
			// The list is refilled on each bind and shows file names only. Item positions match
			// MediaFilePaths, and the selection handler relies on that.
			lbFiles.Items.Clear();
			foreach (string path in Controller.MediaFilePaths)
			{
				int index = lbFiles.Items.Add(Path.GetFileName(path));
				// Preselects the entry whose full path equals the task's current selection.
				if (path == Controller.PathToSelectedMediaFile)
				{
					lbFiles.SelectedIndex = index;
				}
			}
		}

		private void lbFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// -1 means nothing is selected, which also happens after Browse clears the list, so
			// the chosen path is kept.
			if (lbFiles.SelectedIndex >= 0)
			{
				// The index is mapped back to a full path by position in a freshly read
				// MediaFilePaths.
				Controller.PathToSelectedMediaFile = (string)Controller.MediaFilePaths[lbFiles.SelectedIndex];
			}
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// The first filter offers the common image extensions; the second shows all files.
				dialog.Filter = "Images|*.jpg;*.jpeg;*.gif;*.png;*.bmp|All files|*.*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					Controller.PathToSelectedMediaFile = dialog.FileName;
					// Clearing the selection fires SelectedIndexChanged with -1, which the guard
					// ignores, so the path from disk stays selected.
					lbFiles.SelectedIndex = -1;
				}
			}
		}
	}
}
