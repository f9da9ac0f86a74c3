/*
 * Lists the items of a Scheme in a ListView and shows the selected item in a
 * SchemeItemPropertyPage beside it. Setting Scheme rebuilds the list, keeping each SchemeItem in
 * its list entry's Tag. It then selects the first entry, which raises SelectedIndexChanged and
 * fills the property page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.TemplateManagement.TemplateScheme;


namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	/// <summary>
	/// Summary description for SchemeEditorControl.
	/// </summary>
	public class SchemeEditorControl : System.Windows.Forms.UserControl, ISchemeEditor
	{
		private System.Windows.Forms.ListView lstvScheme;
		private ZalmeLin.TemplateManagement.TemplateScheme.SchemeItemPropertyPage ppSchemeItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The data associated with the editor
		/// </summary>
		private Scheme scheme;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Panel pnlContent;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Label lblCustomiseTemplate;
		private System.Windows.Forms.Label lblHelp;

		public SchemeEditorControl()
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
			this.lstvScheme = new System.Windows.Forms.ListView();
			this.ppSchemeItem = new ZalmeLin.TemplateManagement.TemplateScheme.SchemeItemPropertyPage();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblCustomiseTemplate = new System.Windows.Forms.Label();
			this.lblHelp = new System.Windows.Forms.Label();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlHeader.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstvScheme
			// 
			this.lstvScheme.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstvScheme.Location = new System.Drawing.Point(0, 0);
			this.lstvScheme.MultiSelect = false;
			this.lstvScheme.Name = "lstvScheme";
			this.lstvScheme.Size = new System.Drawing.Size(216, 328);
			this.lstvScheme.TabIndex = 0;
			this.lstvScheme.View = System.Windows.Forms.View.List;
			this.lstvScheme.SelectedIndexChanged += new System.EventHandler(this.lstvScheme_SelectedIndexChanged);
			// 
			// ppSchemeItem
			// 
			this.ppSchemeItem.Dock = System.Windows.Forms.DockStyle.Right;
			this.ppSchemeItem.Location = new System.Drawing.Point(216, 0);
			this.ppSchemeItem.Name = "ppSchemeItem";
			this.ppSchemeItem.SchemeItem = null;
			this.ppSchemeItem.Size = new System.Drawing.Size(240, 328);
			this.ppSchemeItem.TabIndex = 1;
			// 
			// pnlHeader
			// 
			this.pnlHeader.Controls.Add(this.lblCustomiseTemplate);
			this.pnlHeader.Controls.Add(this.lblHelp);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(456, 56);
			this.pnlHeader.TabIndex = 2;
			// 
			// lblCustomiseTemplate
			// 
			this.lblCustomiseTemplate.AutoSize = true;
			this.lblCustomiseTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblCustomiseTemplate.Location = new System.Drawing.Point(0, 8);
			this.lblCustomiseTemplate.Name = "lblCustomiseTemplate";
			this.lblCustomiseTemplate.Size = new System.Drawing.Size(111, 16);
			this.lblCustomiseTemplate.TabIndex = 0;
			this.lblCustomiseTemplate.Text = "Customise template ";
			// 
			// lblHelp
			// 
			this.lblHelp.AutoSize = true;
			this.lblHelp.Location = new System.Drawing.Point(0, 32);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(294, 16);
			this.lblHelp.TabIndex = 0;
			this.lblHelp.Text = "Customize the template by changing the template settings";
			// 
			// pnlContent
			// 
			this.pnlContent.Controls.Add(this.splitter1);
			this.pnlContent.Controls.Add(this.lstvScheme);
			this.pnlContent.Controls.Add(this.ppSchemeItem);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Location = new System.Drawing.Point(0, 56);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new System.Drawing.Size(456, 328);
			this.pnlContent.TabIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(213, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 328);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// SchemeEditorControl
			// 
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.pnlHeader);
			this.Name = "SchemeEditorControl";
			this.Size = new System.Drawing.Size(456, 384);
			this.pnlHeader.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void lstvScheme_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection becomes empty, and the page is then cleared.
			if (lstvScheme.SelectedItems.Count == 0)
			{
			    UpdatePropertyPage( null );
			    return;
			}
			// MultiSelect is false, so the first selected entry is the only one.
			UpdatePropertyPage( (SchemeItem) lstvScheme.SelectedItems[0].Tag );
		}

        protected void UpdatePropertyPage(SchemeItem item)
		{
		    ppSchemeItem.SchemeItem = item;
		}

	    public Scheme Scheme
		{
		    get
		    {
		        return scheme;
		    }
		    set
		    {
				// The page is emptied and the list cleared before the new scheme is stored, so a
				// null value leaves an empty editor.
				UpdatePropertyPage( null );
				lstvScheme.Clear();
				scheme = value;
		        if (scheme != null)
		        {
		            foreach (SchemeItem item in scheme.Items)
		            {
		                ListViewItem viewItem = new ListViewItem(item.Name);
		    			viewItem.Tag = item;
		    			lstvScheme.Items.Add(viewItem);
		            }
		
		            // Selecting the first entry fires SelectedIndexChanged, which shows that item
		            // in the page.
		            if (lstvScheme.Items.Count > 0)
		                lstvScheme.Items[0].Selected = true;
		        }
		    }
		}
	}
}
