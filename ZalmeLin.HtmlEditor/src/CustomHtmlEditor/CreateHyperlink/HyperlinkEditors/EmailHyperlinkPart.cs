/*
 * Supplies the e-mail link editor panel: a labelled Janus edit box whose text is bound to an Email
 * member of the bound object, so typed text reaches the model through binding rather than event
 * code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors
{
	public class EmailHyperlinkPart : UiPart
	{
		private System.Windows.Forms.Label lblEmail;
		protected Janus.Windows.GridEX.EditControls.EditBox ebEmail;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EmailHyperlinkPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose frees the designer container; the base call runs in both
			// cases.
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
			this.lblEmail = new System.Windows.Forms.Label();
			this.ebEmail = new Janus.Windows.GridEX.EditControls.EditBox();
			this.SuspendLayout();
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(16, 16);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(31, 17);
			this.lblEmail.TabIndex = 20;
			this.lblEmail.Text = "Email";
			// 
			// ebEmail
			// 
			this.ebEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ebEmail.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebEmail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebEmail.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebEmail.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ThirdParty;
			this.ebEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebEmail.Location = new System.Drawing.Point(56, 14);
			this.ebEmail.Name = "ebEmail";
			this.ebEmail.Size = new System.Drawing.Size(312, 21);
			this.ebEmail.TabIndex = 19;
			this.ebEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Left;
			// 
			// EmailHyperlinkPart
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.ebEmail);
			this.Name = "EmailHyperlinkPart";
			this.Size = new System.Drawing.Size(368, 192);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			
			// Binds after the base bindings; the member name must match a public Email property on
			// the bound object.
			this.BindMember(ebEmail, "Text", "Email");
		}
	}
}
