/*
 * The page list of WebsiteHyperlinkSelectorTask: picking a page sets the task's WebpageId.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector
{
	public class WebsiteHyperlinkSelectorPart : UiPart
	{
		private System.Windows.Forms.Label lblWebpages;
		private System.Windows.Forms.ListBox lbWebpages;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set while the list is rebuilt, so the selection made at fill time does not write
		/// WebpageId.
		/// </summary>
		private bool filling = false;

		public WebsiteHyperlinkSelectorPart()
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
			this.lblWebpages = new System.Windows.Forms.Label();
			this.lbWebpages = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lblWebpages
			// 
			this.lblWebpages.Location = new System.Drawing.Point(16, 16);
			this.lblWebpages.Name = "lblWebpages";
			this.lblWebpages.Size = new System.Drawing.Size(300, 17);
			this.lblWebpages.TabIndex = 0;
			this.lblWebpages.Text = "Page of this website";
			// 
			// lbWebpages
			// 
			this.lbWebpages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbWebpages.Location = new System.Drawing.Point(16, 36);
			this.lbWebpages.Name = "lbWebpages";
			this.lbWebpages.Size = new System.Drawing.Size(328, 160);
			this.lbWebpages.TabIndex = 1;
			this.lbWebpages.SelectedIndexChanged += new System.EventHandler(this.lbWebpages_SelectedIndexChanged);
			// 
			// WebsiteHyperlinkSelectorPart
			// 
			this.Controls.Add(this.lblWebpages);
			this.Controls.Add(this.lbWebpages);
			this.Name = "WebsiteHyperlinkSelectorPart";
			this.Size = new System.Drawing.Size(360, 212);
			this.ResumeLayout(false);
		}
		#endregion

		private WebsiteHyperlinkSelectorTask Controller
		{
			get { return (WebsiteHyperlinkSelectorTask)GetController(); }
		}

		protected override void BindControls()
		{
			base.BindControls();
			// The task raises WebpageIdChanged both when its link changes and when the user picks
			// a page, so the list is rebuilt after every pick.
			BindMember(this, "RefreshWebpages", "WebpageIdChanged");
			RefreshWebpages();
		}

		public void RefreshWebpages()
		{
			// Before binding there is no controller, so nothing is listed.
			if (Controller == null)
				return;
			filling = true;
			try
			{
				lbWebpages.Items.Clear();
				foreach (IWebpage page in Controller.Webpages)
				{
					// Indents four spaces per level. Example: a level 2 page "News" shows as eight
					// spaces then News, and a level 0 page shows with no indent.
					int index = lbWebpages.Items.Add(new string(' ', page.Level * 4) + page.Name);
					if (page.Id == Controller.WebpageId)
						lbWebpages.SelectedIndex = index;
				}
			}
			finally
			{
				filling = false;
			}
		}

		private void lbWebpages_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips fill-time selections, which would otherwise set WebpageId, raise
			// WebpageIdChanged and re-enter RefreshWebpages.
			if (filling || Controller == null || lbWebpages.SelectedIndex < 0)
				return;
			// The list index matches Controller.Webpages only because both are built in the same
			// order. Webpages is rebuilt on each read, so the site's pages must not change between
			// filling and picking.
			IWebpage page = (IWebpage)Controller.Webpages[lbWebpages.SelectedIndex];
			Controller.WebpageId = page.Id;
		}
	}
}
