/*
 * Shows the progress of an operation in a small window of its own, over the application's window,
 * and closes the window when the operation ends.
 */
using System;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.LongTimeOperations
{
	/// <summary>
	/// Displays a progress window for an operation.
	/// </summary>
	public class ProgressWindowDisplayer
	{
		private IOperationInformation operationInformation;
		private Form window = null;

		public ProgressWindowDisplayer(IOperationInformation operationInformation)
		{
			this.operationInformation = operationInformation;
		}

		/// <summary>
		/// Opens the window; it closes itself when the operation ends.
		/// </summary>
		public void Display()
		{
			ProgressControl progressControl = new ProgressControl();
			progressControl.Dock = DockStyle.Fill;
			progressControl.OperationEnded += new EventHandler(progressControl_OperationEnded);

			window = new Form();
			window.FormBorderStyle = FormBorderStyle.FixedDialog;
			window.ControlBox = false;
			window.ShowInTaskbar = false;
			window.StartPosition = FormStartPosition.CenterScreen;
			window.ClientSize = progressControl.Size;
			window.Text = ResourceMgr.GetRS(typeof(ProgressWindowDisplayer), "#application_name");
			window.Controls.Add(progressControl);

			Form owner = BaseForm.DefaultDailogOwner;
			if (owner != null)
				window.Show(owner);
			else
				window.Show();
			progressControl.BeginWatching(operationInformation);
			window.Refresh();
		}

		private void progressControl_OperationEnded(object sender, EventArgs e)
		{
			if (window != null)
			{
				window.Close();
				window.Dispose();
				window = null;
			}
		}
	}
}
