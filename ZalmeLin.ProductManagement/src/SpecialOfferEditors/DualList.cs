/*
 * Places two TreeViewEx trees side by side, each under a bold caption label in its own panel, and
 * exposes the trees and caption texts for the owning page. The left panel is docked left and
 * resized to half the width on each size change, and the right panel fills whatever width the left
 * one leaves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework.Components;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	/// <summary>
	/// Two product trees side by side, each under its caption, for the offers that take two
	/// products; the page binds each tree to its own selection.
	/// </summary>
	public class DualList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblRight;
		private TreeViewEx tvLeft;
		private TreeViewEx tvRight;
		private System.ComponentModel.Container components = null;

		public DualList()
		{
			// This call is required by the Windows.Forms Designer.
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
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.lblLeft = new System.Windows.Forms.Label();
			this.lblRight = new System.Windows.Forms.Label();
			this.tvLeft = new TreeViewEx();
			this.tvRight = new TreeViewEx();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.tvLeft);
			this.pnlLeft.Controls.Add(this.lblLeft);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(300, 300);
			this.pnlLeft.TabIndex = 0;
			// 
			// lblLeft
			// 
			this.lblLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(300, 20);
			this.lblLeft.TabIndex = 0;
			// 
			// tvLeft
			// 
			this.tvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvLeft.HideSelection = false;
			this.tvLeft.Name = "tvLeft";
			this.tvLeft.TabIndex = 1;
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.tvRight);
			this.pnlRight.Controls.Add(this.lblRight);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.TabIndex = 1;
			// 
			// lblRight
			// 
			this.lblRight.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(300, 20);
			this.lblRight.TabIndex = 0;
			// 
			// tvRight
			// 
			this.tvRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvRight.HideSelection = false;
			this.tvRight.Name = "tvRight";
			this.tvRight.TabIndex = 1;
			// 
			// DualList
			// 
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Name = "DualList";
			this.Size = new System.Drawing.Size(600, 300);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The trees share the width.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The guard skips size changes that arrive before InitializeComponent has created
			// pnlLeft.
			if (pnlLeft != null)
			{
				// The left panel gets half the width inside the dock padding: a 600 pixel control
				// with no padding gives 300 to the left tree, and the fill-docked right panel
				// takes the remaining 300.
				pnlLeft.Width = (ClientSize.Width - DockPadding.Left - DockPadding.Right) / 2;
			}
		}

		[Browsable(false)]
		public TreeViewEx LeftTree
		{
			get { return tvLeft; }
		}

		[Browsable(false)]
		public TreeViewEx RightTree
		{
			get { return tvRight; }
		}

		public string LeftCaption
		{
			get { return lblLeft.Text; }
			set { lblLeft.Text = value; }
		}

		public string RightCaption
		{
			get { return lblRight.Text; }
			set { lblRight.Text = value; }
		}
	}
}
