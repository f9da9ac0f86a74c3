using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Part of a row editor task: the derived part puts its controls in pnlControls; the standard
	/// OK and Cancel buttons below them finish or cancel the task.
	/// </summary>
	public class BaseRowEditor : BaseEditor
	{
		protected System.Windows.Forms.Panel pnlControls;
		protected System.Windows.Forms.Panel pnlButtons;
		protected Janus.Windows.EditControls.UIButton butOK;
		protected Janus.Windows.EditControls.UIButton butCancel;
		private System.ComponentModel.Container components = null;

		#region Constructor

		public BaseRowEditor()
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

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.pnlControls = new System.Windows.Forms.Panel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControls
			// 
			this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlControls.Location = new System.Drawing.Point(0, 0);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(328, 168);
			this.pnlControls.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 168);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(328, 40);
			this.pnlButtons.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butOK.Location = new System.Drawing.Point(160, 8);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 0;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butCancel.Location = new System.Drawing.Point(243, 8);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// BaseRowEditor
			// 
			this.Controls.Add(this.pnlControls);
			this.Controls.Add(this.pnlButtons);
			this.Name = "BaseRowEditor";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Shows or hides the panel below the controls.
		/// </summary>
		public bool PnlButtonsVisible
		{
			get { return pnlButtons.Visible; }
			set { pnlButtons.Visible = value; }
		}

		/// <summary>
		/// Shows or hides the standard OK and Cancel buttons; shown, they show the panel holding them.
		/// </summary>
		public bool StandardButtonsVisible
		{
			get { return butOK.Visible; }
			set
			{
				butOK.Visible = value;
				butCancel.Visible = value;
				if (value)
				{
					pnlButtons.Visible = true;
				}
			}
		}

		#endregion

		#region Operations

		/// <summary>
		/// OK: finishes the task, which commits and saves the row.
		/// </summary>
		protected virtual void OnApplyOperation()
		{
			if (Task != null)
			{
				Task.Finish();
			}
		}

		/// <summary>
		/// Cancel: cancels the task, which drops the changes.
		/// </summary>
		protected virtual void OnCancelOperation()
		{
			if (Task != null)
			{
				Task.Cancel();
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			OnApplyOperation();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			OnCancelOperation();
		}

		#endregion
	}
}
