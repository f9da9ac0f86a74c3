/*
 * The designer code stacks the three links 20 pixels apart in tab order Add, Edit, Delete; the
 * fields are public so code outside the panel can reach them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework.Components;

namespace ZalmeLin.ProductManagement.CategoryEditors
{
	/// <summary>
	/// Panel above the category tree with the Add, Edit and Delete links; the tree part binds
	/// them to its task.
	/// </summary>
	public class LinkPanel : System.Windows.Forms.Panel
	{
		public LinkLabelEx llAdd;
		public LinkLabelEx llEdit;
		public LinkLabelEx llDelete;

		public LinkPanel()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.llAdd = new LinkLabelEx();
			this.llEdit = new LinkLabelEx();
			this.llDelete = new LinkLabelEx();
			this.SuspendLayout();
			// 
			// llAdd
			// 
			this.llAdd.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.llAdd.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.llAdd.LinkText = "Add category";
			this.llAdd.Location = new System.Drawing.Point(8, 6);
			this.llAdd.Name = "llAdd";
			this.llAdd.Size = new System.Drawing.Size(160, 17);
			this.llAdd.TabIndex = 0;
			// 
			// llEdit
			// 
			this.llEdit.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.llEdit.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.llEdit.LinkText = "Edit category";
			this.llEdit.Location = new System.Drawing.Point(8, 26);
			this.llEdit.Name = "llEdit";
			this.llEdit.Size = new System.Drawing.Size(160, 17);
			this.llEdit.TabIndex = 1;
			// 
			// llDelete
			// 
			this.llDelete.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.llDelete.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.llDelete.LinkText = "Delete category";
			this.llDelete.Location = new System.Drawing.Point(8, 46);
			this.llDelete.Name = "llDelete";
			this.llDelete.Size = new System.Drawing.Size(160, 17);
			this.llDelete.TabIndex = 2;
			// 
			// LinkPanel
			// 
			this.Controls.Add(this.llAdd);
			this.Controls.Add(this.llEdit);
			this.Controls.Add(this.llDelete);
			this.Name = "LinkPanel";
			this.Size = new System.Drawing.Size(440, 70);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
