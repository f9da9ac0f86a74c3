/*
 * Adds two edit boxes to the inherited controls panel and binds them to task members, so the text
 * typed goes straight to the option's name and default text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Part of the "Edit Box" option editor: the option title and the text the customer starts from.
	/// </summary>
	public class TextOptionEditorPart : OptionEditorPart
	{
		/// <summary>
		/// Protected so derived parts can reach the edit boxes.
		/// </summary>
		protected Janus.Windows.GridEX.EditControls.EditBox txtTitle;
		protected Janus.Windows.GridEX.EditControls.EditBox txtDefaultText;
		private Label lblTitle;
		private Label lblDefaultText;
		private Label lblHeader;
		private System.ComponentModel.Container components = null;

		public TextOptionEditorPart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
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
		private void InitializeComponent()
		{
			this.txtTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtDefaultText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblDefaultText = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.lblHeader);
			this.pnlControls.Controls.Add(this.lblTitle);
			this.pnlControls.Controls.Add(this.txtTitle);
			this.pnlControls.Controls.Add(this.lblDefaultText);
			this.pnlControls.Controls.Add(this.txtDefaultText);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(576, 378);
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(576, 30);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "   Edit Box Option";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.Location = new System.Drawing.Point(16, 56);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Option Title";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(16, 76);
			this.txtTitle.MaxLength = 128;
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(300, 21);
			this.txtTitle.TabIndex = 2;
			// 
			// lblDefaultText
			// 
			this.lblDefaultText.AutoSize = true;
			this.lblDefaultText.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDefaultText.Location = new System.Drawing.Point(16, 112);
			this.lblDefaultText.Name = "lblDefaultText";
			this.lblDefaultText.TabIndex = 3;
			this.lblDefaultText.Text = "Default Text";
			// 
			// txtDefaultText
			// 
			this.txtDefaultText.Location = new System.Drawing.Point(16, 132);
			this.txtDefaultText.Name = "txtDefaultText";
			this.txtDefaultText.Size = new System.Drawing.Size(300, 21);
			this.txtDefaultText.TabIndex = 4;
			// 
			// TextOptionEditorPart
			// 
			this.Name = "TextOptionEditorPart";
			this.Size = new System.Drawing.Size(576, 456);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			// The title box writes the option Name, which txtTitle caps at 128 characters.
			this.BindMember(this.txtTitle, "Text", "Name");
			this.BindMember(this.txtDefaultText, "Text", "DefaultText");
		}
	}
}
