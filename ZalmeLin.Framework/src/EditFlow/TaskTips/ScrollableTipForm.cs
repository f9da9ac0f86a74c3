/*
 * Shows one task tip in a topmost tool window: a bold title, read-only scrolling text, and
 * Previous, Next and Close buttons. Previous and Next only raise events, so a listener must choose
 * the tip and set TaskTip. Every close is cancelled and turned into hiding, so one instance can be
 * shown again, and focus then returns to ControlActiveAfterClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// A small window showing the title and the scrollable text of one task tip, with buttons to
	/// the previous and next tips. Closing hides it, so the same window shows the tips again, and
	/// gives the focus back to ControlActiveAfterClosing.
	/// </summary>
	public class ScrollableTipForm : Form
	{
		/// <summary>
		/// The form never moves between tips itself; handlers decide and assign TaskTip.
		/// </summary>
		public event EventHandler NextClick;
		public event EventHandler PreviousClick;

		private Label lblTitle;
		private TextBox txtText;
		private Panel pnlButtons;
		private Button btnPrevious;
		private Button btnNext;
		private Button btnClose;
		private Container components = null;

		private ITaskTip taskTip = null;
		private Control controlActiveAfterClosing = null;

		public ScrollableTipForm()
		{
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(320, 24);
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtText
			// 
			this.txtText.BackColor = System.Drawing.SystemColors.Window;
			this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnPrevious);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(320, 32);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(8, 4);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(75, 23);
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "< Previous";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(88, 4);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(237, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ScrollableTipForm
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(320, 220);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pnlButtons);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ScrollableTipForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public ITaskTip TaskTip
		{
			get { return taskTip; }
			set
			{
				taskTip = value;
				// A null tip clears both texts; the window caption copies the title.
				lblTitle.Text = taskTip == null ? string.Empty : taskTip.Title;
				txtText.Text = taskTip == null ? string.Empty : taskTip.Text;
				Text = lblTitle.Text;
			}
		}

		public Control ControlActiveAfterClosing
		{
			get { return controlActiveAfterClosing; }
			set { controlActiveAfterClosing = value; }
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			if (PreviousClick != null)
			{
				PreviousClick(this, e);
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (NextClick != null)
			{
				NextClick(this, e);
			}
		}

		/// <summary>
		/// Escape also lands here, since this button is the form's CancelButton.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			e.Cancel = true;
			Hide();
			// Focus returns only to a control that is not disposed and can take it.
			if (controlActiveAfterClosing != null && !controlActiveAfterClosing.IsDisposed && controlActiveAfterClosing.CanFocus)
			{
				controlActiveAfterClosing.Focus();
			}
		}
	}
}
