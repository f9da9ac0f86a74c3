/*
 * A top toolbar strip for the webpage preview: it lays out links for adding a page, deleting a
 * page, changing fonts and colours, and more information, plus a last-published label. It then
 * binds each control by name to a member, and those names match public methods and a property of
 * WebpagePreviewTask. Because the date label sizes itself to its text, its SizeChanged handler
 * moves the more-information link to sit just after it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.WebpagePreview
{
	/// <summary>
	/// Summary description for WebpagePreviewPartTop.
	/// </summary>
	public class WebpagePreviewPartTop : ZalmeLin.Framework.EditFlow.UiPart
	{
		private System.Windows.Forms.Label lblPublishInfo;
		private System.Windows.Forms.Label lblLastPublishedDateTime;
		private ZalmeLin.Framework.Components.LinkLabelEx llDelete;
		private ZalmeLin.Framework.Components.LinkLabelEx llAdd;
		private ZalmeLin.Framework.Components.LinkLabelEx llMoreInformation;
		private ZalmeLin.Framework.Components.LinkLabelEx linkStyles;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WebpagePreviewPartTop()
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
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebpagePreviewPartTop));
			this.lblPublishInfo = new System.Windows.Forms.Label();
			this.lblLastPublishedDateTime = new System.Windows.Forms.Label();
			this.llDelete = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.llAdd = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.llMoreInformation = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.linkStyles = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.SuspendLayout();
			// 
			// lblPublishInfo
			// 
			this.lblPublishInfo.AutoSize = true;
			this.lblPublishInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblPublishInfo.ForeColor = System.Drawing.Color.White;
			this.lblPublishInfo.Location = new System.Drawing.Point(384, 9);
			this.lblPublishInfo.Name = "lblPublishInfo";
			this.lblPublishInfo.Size = new System.Drawing.Size(80, 17);
			this.lblPublishInfo.TabIndex = 9;
			this.lblPublishInfo.Text = "Last Published:";
			// 
			// lblLastPublishedDateTime
			// 
			this.lblLastPublishedDateTime.AutoSize = true;
			this.lblLastPublishedDateTime.BackColor = System.Drawing.Color.Transparent;
			this.lblLastPublishedDateTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblLastPublishedDateTime.ForeColor = System.Drawing.Color.White;
			this.lblLastPublishedDateTime.Location = new System.Drawing.Point(472, 9);
			this.lblLastPublishedDateTime.Name = "lblLastPublishedDateTime";
			this.lblLastPublishedDateTime.Size = new System.Drawing.Size(0, 17);
			this.lblLastPublishedDateTime.TabIndex = 10;
			this.lblLastPublishedDateTime.SizeChanged += new System.EventHandler(this.lblLastPublishedDateTime_SizeChanged);
			// 
			// llDelete
			// 
			this.llDelete.ActiveLinkColor = System.Drawing.Color.Red;
			this.llDelete.AutoSize = true;
			this.llDelete.BackColor = System.Drawing.Color.Transparent;
			this.llDelete.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
			this.llDelete.ForeColor = System.Drawing.Color.White;
			this.llDelete.Image = ((System.Drawing.Image)(resources.GetObject("llDelete.Image")));
			this.llDelete.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.llDelete.ImageSize = new System.Drawing.Size(16, 16);
			this.llDelete.ImageTextSpacing = 3;
			this.llDelete.LinkArea = new System.Windows.Forms.LinkArea(0, 11);
			this.llDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llDelete.LinkColor = System.Drawing.Color.White;
			this.llDelete.LinkText = "Delete Page";
			this.llDelete.Location = new System.Drawing.Point(88, 8);
			this.llDelete.Name = "llDelete";
			this.llDelete.Size = new System.Drawing.Size(85, 16);
			this.llDelete.TabIndex = 13;
			this.llDelete.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.llDelete.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// llAdd
			// 
			this.llAdd.ActiveLinkColor = System.Drawing.Color.Red;
			this.llAdd.AutoSize = true;
			this.llAdd.BackColor = System.Drawing.Color.Transparent;
			this.llAdd.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
			this.llAdd.ForeColor = System.Drawing.Color.White;
			this.llAdd.Image = ((System.Drawing.Image)(resources.GetObject("llAdd.Image")));
			this.llAdd.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.llAdd.ImageSize = new System.Drawing.Size(16, 16);
			this.llAdd.ImageTextSpacing = 3;
			this.llAdd.LinkArea = new System.Windows.Forms.LinkArea(0, 8);
			this.llAdd.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llAdd.LinkColor = System.Drawing.Color.White;
			this.llAdd.LinkText = "Add Page";
			this.llAdd.Location = new System.Drawing.Point(8, 8);
			this.llAdd.Name = "llAdd";
			this.llAdd.Size = new System.Drawing.Size(73, 16);
			this.llAdd.TabIndex = 12;
			this.llAdd.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.llAdd.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// llMoreInformation
			// 
			this.llMoreInformation.ActiveLinkColor = System.Drawing.Color.Red;
			this.llMoreInformation.AutoSize = true;
			this.llMoreInformation.BackColor = System.Drawing.Color.Transparent;
			this.llMoreInformation.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
			this.llMoreInformation.ForeColor = System.Drawing.Color.White;
			this.llMoreInformation.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.llMoreInformation.ImageSize = new System.Drawing.Size(16, 16);
			this.llMoreInformation.ImageTextSpacing = 3;
			this.llMoreInformation.LinkArea = new System.Windows.Forms.LinkArea(0, 19);
			this.llMoreInformation.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llMoreInformation.LinkColor = System.Drawing.Color.White;
			this.llMoreInformation.LinkText = "More Information...";
			this.llMoreInformation.Location = new System.Drawing.Point(520, 8);
			this.llMoreInformation.Name = "llMoreInformation";
			this.llMoreInformation.Size = new System.Drawing.Size(102, 16);
			this.llMoreInformation.TabIndex = 14;
			this.llMoreInformation.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.llMoreInformation.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// linkStyles
			// 
			this.linkStyles.ActiveLinkColor = System.Drawing.Color.Red;
			this.linkStyles.AutoSize = true;
			this.linkStyles.BackColor = System.Drawing.Color.Transparent;
			this.linkStyles.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
			this.linkStyles.ForeColor = System.Drawing.Color.White;
			this.linkStyles.Image = ((System.Drawing.Image)(resources.GetObject("linkStyles.Image")));
			this.linkStyles.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.linkStyles.ImageSize = new System.Drawing.Size(16, 16);
			this.linkStyles.ImageTextSpacing = 3;
			this.linkStyles.LinkArea = new System.Windows.Forms.LinkArea(0, 25);
			this.linkStyles.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.linkStyles.LinkColor = System.Drawing.Color.White;
			this.linkStyles.LinkText = "Change Font and Colours …";
			this.linkStyles.Location = new System.Drawing.Point(184, 8);
			this.linkStyles.Name = "linkStyles";
			this.linkStyles.Size = new System.Drawing.Size(162, 17);
			this.linkStyles.TabIndex = 15;
			this.linkStyles.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.linkStyles.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// WebpagePreviewPartTop
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(39)), ((System.Byte)(84)), ((System.Byte)(129)));
			this.Controls.Add(this.linkStyles);
			this.Controls.Add(this.llMoreInformation);
			this.Controls.Add(this.llDelete);
			this.Controls.Add(this.llAdd);
			this.Controls.Add(this.lblPublishInfo);
			this.Controls.Add(this.lblLastPublishedDateTime);
			this.Name = "WebpagePreviewPartTop";
			this.Size = new System.Drawing.Size(744, 32);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The base binding runs first. Each link's LinkClicked is then tied to a member name, and
		/// the date label's Text to LastPublishedDateTime; the names are plain strings, so renaming
		/// a task member means changing the matching string here too.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();
			this.BindMember(llAdd, "LinkClicked", "AddWebpage");
			this.BindMember(llDelete, "LinkClicked", "RemoveWebpage");
			this.BindMember(llMoreInformation, "LinkClicked", "MoreInformation");
			this.BindMember(lblLastPublishedDateTime, "Text", "LastPublishedDateTime");
			this.BindMember(linkStyles, "LinkClicked", "CustomizeTemplateStyles");
		}

		/// <summary>
		/// Keeps a 10-pixel gap after the auto-sized date label, keeping the link's Y. Example: if
		/// the label's right edge grows to 600, the link moves to x = 610.
		/// </summary>
		private void lblLastPublishedDateTime_SizeChanged(object sender, System.EventArgs e)
		{
			llMoreInformation.Location = new Point(lblLastPublishedDateTime.Right + 10, llMoreInformation.Location.Y);
		}
	}
}
