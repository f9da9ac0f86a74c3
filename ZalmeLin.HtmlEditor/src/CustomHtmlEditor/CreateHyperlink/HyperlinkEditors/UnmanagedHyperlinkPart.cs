/*
 * Edits a plain internet link with a URL box and an "Open link in new window" check box.
 * BindControls binds the box's Text to Url, and it binds the part's own NavigationTarget property,
 * which converts between the check box and the NavigationTarget enum.
 */
namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;

	public class UnmanagedHyperlinkPart : ZalmeLin.Framework.EditFlow.UiPart
	{
		
		private System.Windows.Forms.Label lblHref;
		protected Janus.Windows.GridEX.EditControls.EditBox ebUrl;
		protected Janus.Windows.EditControls.UICheckBox chTarget;
		private System.ComponentModel.Container components = null;

		public UnmanagedHyperlinkPart()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.lblHref = new System.Windows.Forms.Label();
			this.ebUrl = new Janus.Windows.GridEX.EditControls.EditBox();
			this.chTarget = new Janus.Windows.EditControls.UICheckBox();
			this.SuspendLayout();
			// 
			// lblHref
			// 
			this.lblHref.AutoSize = true;
			this.lblHref.Location = new System.Drawing.Point(16, 16);
			this.lblHref.Name = "lblHref";
			this.lblHref.Size = new System.Drawing.Size(24, 17);
			this.lblHref.TabIndex = 18;
			this.lblHref.Text = "URL";
			// 
			// ebUrl
			// 
			this.ebUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ebUrl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebUrl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebUrl.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebUrl.ControlThemedAreas = ((Janus.Windows.GridEX.ControlThemedAreas)(Janus.Windows.GridEX.ControlThemedAreas.Border)); 
			this.ebUrl.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebUrl.Location = new System.Drawing.Point(56, 14);
			this.ebUrl.Name = "ebUrl";
			this.ebUrl.Size = new System.Drawing.Size(312, 21);
			this.ebUrl.TabIndex = 16;
			this.ebUrl.TextAlignment = Janus.Windows.GridEX.TextAlignment.Left;
			// 
			// chTarget
			// 
			this.chTarget.BackColor = System.Drawing.Color.Transparent;
			this.chTarget.Location = new System.Drawing.Point(56, 48);
			this.chTarget.Name = "chTarget";
			this.chTarget.Size = new System.Drawing.Size(288, 23);
			this.chTarget.TabIndex = 28;
			this.chTarget.Text = "Open link in new window";
			// 
			// UnmanagedHyperlinkPart
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.chTarget);
			this.Controls.Add(this.lblHref);
			this.Controls.Add(this.ebUrl);
			this.Name = "UnmanagedHyperlinkPart";
			this.Size = new System.Drawing.Size(368, 192);
			this.ResumeLayout(false);
		}
		#endregion
		protected override void BindControls()
		{
			base.BindControls ();
			// url
			this.BindMember(this.ebUrl, "Text", "Url");
			// nav target
			this.BindMember(this, "NavigationTarget");
		}

		public ZalmeLin.Framework.HtmlEditorService.Hyperlinks.NavigationTarget NavigationTarget
		{
			get
			{
				// A checked box maps to NewWindow and an unchecked box maps to SameWindow. Any
				// other enum value passed to the setter leaves the box unchecked, so it reads back
				// as SameWindow.
				if(this.chTarget.Checked)
					return NavigationTarget.NewWindow;
				else
					return NavigationTarget.SameWindow;
			}
			set
			{
				this.chTarget.Checked = (value == ZalmeLin.Framework.HtmlEditorService.Hyperlinks.NavigationTarget.NewWindow) ;
			}
		}
	} // end class
} // end namespace
