using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat {
	public class UnknownEditorPart : UiPart
	{
		private System.Windows.Forms.TextBox txtText;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UnknownEditorPart()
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
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.txtText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtText
			// 
			this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtText.Location = new System.Drawing.Point(0, 0);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtText.Size = new System.Drawing.Size(704, 648);
			this.txtText.TabIndex = 0;
			this.txtText.Text = "";
			// 
			// TextEditorPart
			// 
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.Add(this.txtText);
			this.Name = "TextEditorPart";
			this.Size = new System.Drawing.Size(704, 648);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls() {
			base.BindControls ();
			base.BindMember(txtText, "Text", "Description");
		}
	}
}
