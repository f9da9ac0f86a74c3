/*
 * The site map's "Search Engine Information" dialog: the website's search title, description and
 * keywords and whether search engines may index it. OK hands the values back to the caller.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor
{
	/// <summary>
	/// The dialog keeps no copy of the values: each property below reads and writes its control
	/// directly, so values set before ShowDialog fill the fields and values read afterwards are
	/// whatever the user left there.
	/// </summary>
	public class SearchInformationDialog : BaseForm
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblKeywords;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.CheckBox cbxAllowSearchIndexing;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private Container components = null;

		public SearchInformationDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The null check lets Dispose run when the container was never created.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// OK and Cancel close the dialog through their DialogResult and the AcceptButton and
		/// CancelButton settings, so Enter and Escape work without click handlers; callers should
		/// read the properties only when ShowDialog returns OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblKeywords = new System.Windows.Forms.Label();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.cbxAllowSearchIndexing = new System.Windows.Forms.CheckBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(12, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(376, 16);
			this.lblTitle.Text = "Website title (shown by search engines):";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(12, 30);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(376, 20);
			this.txtTitle.TabIndex = 0;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 58);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(376, 16);
			this.lblDescription.Text = "Website description:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(12, 76);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(376, 60);
			this.txtDescription.TabIndex = 1;
			// 
			// lblKeywords
			// 
			this.lblKeywords.Location = new System.Drawing.Point(12, 144);
			this.lblKeywords.Name = "lblKeywords";
			this.lblKeywords.Size = new System.Drawing.Size(376, 16);
			this.lblKeywords.Text = "Keywords (separated by commas):";
			// 
			// txtKeywords
			// 
			this.txtKeywords.Location = new System.Drawing.Point(12, 162);
			this.txtKeywords.Multiline = true;
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.Size = new System.Drawing.Size(376, 40);
			this.txtKeywords.TabIndex = 2;
			// 
			// cbxAllowSearchIndexing
			// 
			this.cbxAllowSearchIndexing.Location = new System.Drawing.Point(12, 210);
			this.cbxAllowSearchIndexing.Name = "cbxAllowSearchIndexing";
			this.cbxAllowSearchIndexing.Size = new System.Drawing.Size(376, 20);
			this.cbxAllowSearchIndexing.TabIndex = 3;
			this.cbxAllowSearchIndexing.Text = "Allow search engines to index this website";
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(224, 242);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(308, 242);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "Cancel";
			// 
			// SearchInformationDialog
			// 
			this.AcceptButton = this.butOK;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(400, 278);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblKeywords);
			this.Controls.Add(this.txtKeywords);
			this.Controls.Add(this.cbxAllowSearchIndexing);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchInformationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search Engine Information";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties
		public string WebsiteSearchTitle
		{
			get { return txtTitle.Text; }
			set { txtTitle.Text = value; }
		}

		public string WebsiteSearchDescription
		{
			get { return txtDescription.Text; }
			set { txtDescription.Text = value; }
		}

		/// <summary>
		/// The keywords come back as one string, exactly as typed, not split at the commas and not
		/// trimmed.
		/// </summary>
		public string WebsiteSearchKeywords
		{
			get { return txtKeywords.Text; }
			set { txtKeywords.Text = value; }
		}

		public bool AllowSearchIndexing
		{
			get { return cbxAllowSearchIndexing.Checked; }
			set { cbxAllowSearchIndexing.Checked = value; }
		}
		#endregion
	}
}
