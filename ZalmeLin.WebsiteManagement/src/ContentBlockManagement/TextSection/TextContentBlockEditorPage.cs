/*
 * Editor page for text blocks. The common tab holds a title edit box and an HTML editor, and a
 * second Image tab is added beside it. Binding links the editor's HTML to the task's Text and the
 * edit box to Title. The Image tab is registered as the "MediaLibraryCenterPart" target UI, where
 * the media editing appears.
 */
using System;
using System.ComponentModel;
using ZalmeLin.Framework;
using System.Windows.Forms;
using System.Drawing;

using Janus.Windows.GridEX.EditControls;

using ZalmeLin.ProductManagement;

using ZalmeLin.Registration;

using ZalmeLin.Framework.MediaLibraryService;

using ZalmeLin.TemplateManagement.Cms;

using ZalmeLin.HtmlEditor;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection
{
	public class TextContentBlockEditorPage : ContentBlockEditorPage
	{
		private Janus.Windows.UI.Tab.UITabPage tpImage;
		private EditBox ebTitle;
		private System.Windows.Forms.Label lblTitle;
		private HtmlEditorControl htmlEditorControl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TextContentBlockEditorPage()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because the tab pages and controls must exist first.
			InitMainTab();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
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
			this.tpImage = new Janus.Windows.UI.Tab.UITabPage();
			this.ebTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.htmlEditorControl = new ZalmeLin.HtmlEditor.HtmlEditorControl();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			this.tpImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Controls.Add(this.tpImage);
			this.tcMain.Name = "tcMain";
			this.tcMain.Size = new System.Drawing.Size(656, 424);
			this.tcMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
                                                                                    this.tpImage});
			this.tcMain.Controls.SetChildIndex(this.tpImage, 0);
			this.tcMain.Controls.SetChildIndex(this.tpCommon, 0);
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.ebTitle);
			this.tpCommon.Controls.Add(this.lblTitle);
			this.tpCommon.Controls.Add(this.htmlEditorControl);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(652, 399);
			// 
			// tpImage
			// 
			this.tpImage.Location = new System.Drawing.Point(1, 22);
			this.tpImage.Name = "tpImage";
			this.tpImage.Size = new System.Drawing.Size(652, 399);
			this.tpImage.TabIndex = 1;
			this.tpImage.Text = "Image";
			// 
			// ebTitle
			// 
			this.ebTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ebTitle.AutoScroll = false;
			this.ebTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebTitle.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.ebTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Button;
			this.ebTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebTitle.Location = new System.Drawing.Point(8, 24);
			this.ebTitle.Name = "ebTitle";
			this.ebTitle.Size = new System.Drawing.Size(632, 21);
			this.ebTitle.TabIndex = 1;
			this.ebTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(74)), ((System.Byte)(74)), ((System.Byte)(72)));
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(29, 17);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Title";
			// 
			// htmlEditorControl
			// 
			this.htmlEditorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.htmlEditorControl.BackColor = System.Drawing.Color.White;
			this.htmlEditorControl.Location = new System.Drawing.Point(8, 48);
			this.htmlEditorControl.Name = "htmlEditorControl";
			this.htmlEditorControl.Size = new System.Drawing.Size(632, 343);
			this.htmlEditorControl.TabIndex = 2;
			// 
			// TextContentBlockEditorPage
			// 
			this.Name = "TextContentBlockEditorPage";
			this.Size = new System.Drawing.Size(656, 424);
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.tpImage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();

			// This form of BindMember takes no separate source name and binds the editor's
			// HtmlEditorConfiguration property.
			BindMember( htmlEditorControl, "HtmlEditorConfiguration" );
			BindMember( htmlEditorControl, "HtmlText", "Text" );
			BindMember( ebTitle, "Text", "Title" );
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();

			// Registered after the base targets, under the name the media editing part is looked
			// up by.
			RegistryTargetUi("MediaLibraryCenterPart", tpImage);
		}
	}
}
