/*
 * Shows the domain and the last download and lets the user pick a look-back period. It raises
 * StartClick or CancelClick for its owner, which reports back through AllLoadDataLength,
 * LoadedData, AdditionOperationComplete, ShowException and finally End. The running flag ties
 * these together: it decides which controls are enabled, whether the second button cancels or
 * closes, and whether the window may close. Calls from another thread re-enter on the UI thread
 * through Invoke, which blocks the caller until the update is done.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Integration.Orders
{
	/// <summary>
	/// Asks which orders to download (the new ones, or those of the last days), starts and cancels the
	/// download and shows how far it goes. Its methods may be called from the download thread.
	/// </summary>
	public class DownloadOrdersDialog : BaseForm
	{
		#region Fields

		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.Label lblLastDownload;
		private System.Windows.Forms.CheckBox cbMissing;
		private System.Windows.Forms.NumericUpDown numDays;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Reset on each Start and raised once per AdditionOperationComplete; shown in the status
		/// and completion texts.
		/// </summary>
		private int ordersSaved = 0;
		/// <summary>
		/// True from Start until End. While it is set, the dialog refuses to close and the second
		/// button raises CancelClick.
		/// </summary>
		private bool running = false;

		#endregion

		public event EventHandler StartClick;
		public event EventHandler CancelClick;
		public event EndOperationsHandler EndOperations;

		public DownloadOrdersDialog()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblLastDownload = new System.Windows.Forms.Label();
			this.cbMissing = new System.Windows.Forms.CheckBox();
			this.numDays = new System.Windows.Forms.NumericUpDown();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numDays)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDomain
			// 
			this.lblDomain.Location = new System.Drawing.Point(12, 12);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(380, 20);
			// 
			// lblLastDownload
			// 
			this.lblLastDownload.Location = new System.Drawing.Point(12, 36);
			this.lblLastDownload.Name = "lblLastDownload";
			this.lblLastDownload.Size = new System.Drawing.Size(380, 20);
			// 
			// cbMissing
			// 
			this.cbMissing.Location = new System.Drawing.Point(12, 62);
			this.cbMissing.Name = "cbMissing";
			this.cbMissing.Size = new System.Drawing.Size(300, 22);
			this.cbMissing.Text = ResourceMgr.GetRS(typeof(DownloadOrdersDialog), "#download_missing_days");
			this.cbMissing.CheckedChanged += new System.EventHandler(this.cbMissing_CheckedChanged);
			// 
			// numDays
			// 
			this.numDays.Enabled = false;
			this.numDays.Location = new System.Drawing.Point(318, 62);
			this.numDays.Maximum = new decimal(new int[] {365, 0, 0, 0});
			this.numDays.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numDays.Name = "numDays";
			this.numDays.Size = new System.Drawing.Size(74, 22);
			this.numDays.Value = new decimal(new int[] {7, 0, 0, 0});
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 94);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(380, 18);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 118);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(380, 20);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(212, 146);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(88, 26);
			this.btnStart.Text = ResourceMgr.GetRS(typeof(DownloadOrdersDialog), "#download_start");
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(304, 146);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 26);
			this.btnCancel.Text = ResourceMgr.GetRS(typeof(DownloadOrdersDialog), "#download_close");
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DownloadOrdersDialog
			// 
			this.AcceptButton = this.btnStart;
			this.ClientSize = new System.Drawing.Size(404, 184);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.lblLastDownload);
			this.Controls.Add(this.cbMissing);
			this.Controls.Add(this.numDays);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadOrdersDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = ResourceMgr.GetRS(typeof(DownloadOrdersDialog), "#download_orders_title");
			((System.ComponentModel.ISupportInitialize)(this.numDays)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Properties

		public string DomainName
		{
			set { lblDomain.Text = string.Format(ResourceMgr.GetRS(GetType(), "#download_domain"), value); }
		}

		public string LastDownload
		{
			set { lblLastDownload.Text = string.Format(ResourceMgr.GetRS(GetType(), "#download_last"), value); }
		}

		/// <summary>
		/// The days to look back for missing orders; 0 downloads the new orders only.
		/// </summary>
		public int CheckMissingPeriod
		{
			// With the box unchecked the spinner's value, e.g. 7, is ignored and 0 is returned.
			get { return cbMissing.Checked ? (int)numDays.Value : 0; }
		}

		public long AllLoadDataLength
		{
			set
			{
				if (InvokeRequired)
				{
					Invoke(new AllLoadDataLengthHandler(SetAllLoadDataLength), new object[] {value});
				}
				else
				{
					SetAllLoadDataLength(value);
				}
			}
		}

		public long LoadedData
		{
			set
			{
				if (InvokeRequired)
				{
					Invoke(new LoadedDataChangedHandler(SetLoadedData), new object[] {value});
				}
				else
				{
					SetLoadedData(value);
				}
			}
		}

		#endregion

		#region Methods

		public void AdditionOperationComplete()
		{
			if (InvokeRequired)
			{
				Invoke(new AdditionOperationCompleteHandler(AdditionOperationComplete));
				return;
			}
			ordersSaved++;
			lblStatus.Text = string.Format(ResourceMgr.GetRS(GetType(), "#download_orders_saved"), ordersSaved);
		}

		public void End(bool hasException)
		{
			if (InvokeRequired)
			{
				Invoke(new EndHandler(End), new object[] {hasException});
				return;
			}
			// An End that arrives when no download is running does nothing, so EndOperations fires
			// at most once per Start.
			if (!running)
			{
				return;
			}
			running = false;
			SetRunning();
			// After an error the progress bar stays where it stopped instead of being filled.
			if (!hasException)
			{
				progressBar.Value = progressBar.Maximum;
				lblStatus.Text = string.Format(ResourceMgr.GetRS(GetType(), "#download_complete"), ordersSaved);
			}
			if (EndOperations != null)
			{
				EndOperations(this, new EndOperationsEventArgs(hasException));
			}
		}

		public void ShowException(Exception ex)
		{
			if (InvokeRequired)
			{
				Invoke(new ShowExceptionHandler(ShowException), new object[] {ex});
				return;
			}
			lblStatus.Text = string.Empty;
			ExceptionHandler.HandleException(this, ex);
		}

		private void SetAllLoadDataLength(long length)
		{
			// A length of 0, a negative length or one of int.MaxValue or more falls back to 100,
			// e.g. 3,000,000,000 becomes 100.
			progressBar.Maximum = length > 0 && length < int.MaxValue ? (int)length : 100;
		}

		private void SetLoadedData(long loaded)
		{
			// Clamped because ProgressBar rejects a Value above Maximum; e.g. with the fallback
			// maximum of 100, 5000 bytes read shows as 100.
			progressBar.Value = (int)Math.Min(loaded, progressBar.Maximum);
		}

		private void SetRunning()
		{
			btnStart.Enabled = !running;
			cbMissing.Enabled = !running;
			// The spinner can be edited only when idle and with the box checked.
			numDays.Enabled = !running && cbMissing.Checked;
			btnCancel.Text = ResourceMgr.GetRS(GetType(), running ? "#download_cancel" : "#download_close");
		}

		#endregion

		#region Event handlers

		private void cbMissing_CheckedChanged(object sender, EventArgs e)
		{
			numDays.Enabled = cbMissing.Checked;
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			ordersSaved = 0;
			progressBar.Value = 0;
			lblStatus.Text = ResourceMgr.GetRS(GetType(), "#download_connecting");
			// Running is set before StartClick is raised, so an End the owner sends right away is
			// not ignored.
			running = true;
			SetRunning();
			if (StartClick != null)
			{
				StartClick(this, EventArgs.Empty);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// While running with no CancelClick subscriber, the click does nothing.
			if (running && CancelClick != null)
			{
				CancelClick(this, EventArgs.Empty);
			}
			else if (!running)
			{
				Close();
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Blocks every close while a download runs; End must clear running before the window
			// can close.
			e.Cancel = running;
			base.OnClosing(e);
		}

		#endregion
	}
}
