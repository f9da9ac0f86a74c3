/*
 * Shows how an operation goes: its name, its last progress message and a progress bar. It watches
 * an IOperationInformation from BeginWatching on and raises OperationEnded when the operation ends.
 * The events may come from another thread; the control updates itself on its own thread and paints
 * at once, since the operation may keep the window's thread busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.LongTimeOperations
{
	/// <summary>
	/// Progress of a long operation.
	/// </summary>
	public class ProgressControl : System.Windows.Forms.UserControl
	{
		#region Fields

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar prbProgress;
		private IOperationInformation operation = null;

		#endregion

		public event EventHandler OperationEnded;

		public ProgressControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.prbProgress = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			//
			// lblName
			//
			this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblName.Height = 20;
			this.lblName.Name = "lblName";
			//
			// lblMessage
			//
			this.lblMessage.AutoEllipsis = true;
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMessage.Height = 20;
			this.lblMessage.Name = "lblMessage";
			//
			// prbProgress
			//
			this.prbProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.prbProgress.Height = 18;
			this.prbProgress.Maximum = 100;
			this.prbProgress.Name = "prbProgress";
			//
			// ProgressControl
			//
			this.Controls.Add(this.prbProgress);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblName);
			this.Name = "ProgressControl";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(360, 76);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Shows the operation's progress until it ends.
		/// </summary>
		public void BeginWatching(IOperationInformation operationInformation)
		{
			this.operation = operationInformation;
			this.lblName.Text = operation.DisplayName;
			operation.Progress += new OperationProgressEventHandler(operation_Progress);
			operation.Ended += new EventHandler(operation_Ended);
			operation.DisplayNameChanged += new EventHandler(operation_DisplayNameChanged);
			if (!operation.IsAlive)
				operation_Ended(operation, EventArgs.Empty);
		}

		private void StopWatching()
		{
			if (operation == null)
				return;
			operation.Progress -= new OperationProgressEventHandler(operation_Progress);
			operation.Ended -= new EventHandler(operation_Ended);
			operation.DisplayNameChanged -= new EventHandler(operation_DisplayNameChanged);
			operation = null;
		}

		private void operation_Progress(object sender, OperationProgressEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new OperationProgressEventHandler(operation_Progress), new object[] {sender, e});
				return;
			}
			if (e.Message != null && e.Message.Length != 0)
				this.lblMessage.Text = e.Message;
			this.prbProgress.Value = Math.Max(0, Math.Min(100, (int)(e.Progress * 100)));
			Refresh();
		}

		private void operation_DisplayNameChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(operation_DisplayNameChanged), new object[] {sender, e});
				return;
			}
			if (operation != null)
				this.lblName.Text = operation.DisplayName;
		}

		private void operation_Ended(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(operation_Ended), new object[] {sender, e});
				return;
			}
			StopWatching();
			if (OperationEnded != null)
				OperationEnded(this, EventArgs.Empty);
		}
	}
}
