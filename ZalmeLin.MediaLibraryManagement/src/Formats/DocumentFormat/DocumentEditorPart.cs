/*
 * Shows a document's text in a read-only, multiline text box that fills the part and scrolls both
 * ways. BindControls adds a binding from the box's Text property to a member named Text on the
 * bound source.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.DocumentFormat {
	public class DocumentEditorPart : UiPart {
		private System.Windows.Forms.TextBox txtText;
		private System.ComponentModel.Container components = null;

		public DocumentEditorPart() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if(disposing && (components != null) )
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.txtText = new TextBox();
			this.SuspendLayout();
			// 
			// txtText
			//
			this.txtText.Dock = DockStyle.Fill;
			this.txtText.Location = new Point(0, 0);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = ScrollBars.Both;
			this.txtText.Size = new Size(704, 648);
			this.txtText.TabIndex = 0;
			this.txtText.Text = "";
			// 
			// DocumentEditorPart
			// 
			this.BackColor = Color.Silver;
			this.Controls.Add(this.txtText);
			this.Name = "TextEditorPart";
			this.Size = new System.Drawing.Size(704, 648);
			this.ResumeLayout(false);
		}

		protected override void BindControls() {
			base.BindControls();
			BindMember(txtText, "Text", "Text");
		}
	}
}
