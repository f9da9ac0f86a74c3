/*
 * Main window that hosts the task user interface. OnLoad registers the form as
 * WinUtils.ApplicationForm and raises Ready, which EntryPoint uses to close the splash. It then
 * starts a ZalmeLinTask with the form as its ITaskUiContext, and that context's Install places the
 * task's primary part in the center panel. Closing asks the task first, and after close the task
 * is cancelled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Janus.Windows.ExplorerBar;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using NLog;


namespace ZalmeLin.LogicManagement
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : BaseForm, ITaskUiContext
	{
		Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(MainForm));
		private ZalmeLinTask zalmeLinTask;
#region Windows Form Designer generated code
		private readonly Size DefaultMinSize = new Size(1000, 800);

		private System.Windows.Forms.Panel pnlCenter;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnlCenter
			// 
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 0);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(1015, 789);
			this.pnlCenter.TabIndex = 2;
			// 
			// MainForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1015, 789);
			this.Controls.Add(this.pnlCenter);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.ShowInTaskbar = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
#endregion

		#region ctor
		public MainForm()
		{
			InitializeComponent();
			SetMinimumSize();
		}

		/// <summary>
		/// Uses 1000x800 unless the working area is smaller in either direction: a 1280x720 area
		/// fails on height, so the minimum becomes 1280x720.
		/// </summary>
		private void SetMinimumSize()
		{
			Size workingArea = SystemInformation.WorkingArea.Size;
			if(workingArea.Width < this.DefaultMinSize.Width ||
				workingArea.Height < this.DefaultMinSize.Height)
			{
				this.MinimumSize = workingArea;
			}
			else
			{
				this.MinimumSize = this.DefaultMinSize;
			}
		}
		#endregion


		/// <summary>
		/// With 'Home' the caption reads '&lt;DisplayProductName&gt; - Home'; an empty argument
		/// leaves only the product name.
		/// </summary>
		public void SetCaption(string additionalCaption)
		{
			this.Text = FeatureSet.Features.DisplayProductName;
			if (!StringUtils.IsEmpty(additionalCaption)) 
			{
				this.Text += " - " + additionalCaption;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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

		protected override void OnLoad(EventArgs e)
		{
			Logger.Info("OnLoad Started");

			base.OnLoad (e);

			WinUtils.ApplicationForm = this;
			this.BringToFront();
			this.Activate();
			OnReady(EventArgs.Empty);
			zalmeLinTask = ZalmeLinTask.StartZalmeLinTask(this);

			Logger.Info("OnLoad Ended");
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			// Close is vetoed by default and allowed only when the task is ready to exit and Exit
			// returns true; without a task the form closes normally.
			if (zalmeLinTask != null) 
			{
				e.Cancel = true;
				if(zalmeLinTask.ReadyToExit())
				{
					e.Cancel = !zalmeLinTask.Exit();
				}				
			}
		}

		#region ready event
		public event EventHandler Ready;
		protected virtual void OnReady(EventArgs e)
		{
			if (Ready != null) 
			{
				Ready(this, e);
			}
		}
		#endregion

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			if (zalmeLinTask != null) {
				zalmeLinTask.Cancel();
				zalmeLinTask = null;
			}
		}

		/// <summary>
		/// From another thread the handler re-runs itself on the UI thread with this as sender, so
		/// the second pass takes the else branch. A disposed form, or one without a handle, handles
		/// the exception on the calling thread.
		/// </summary>
		public void UiSafeExceptionHandler(object sender, ThreadExceptionEventArgs e)
		{
			if (sender != this && !IsDisposed && IsHandleCreated) 
			{
				Invoke(new ThreadExceptionEventHandler(UiSafeExceptionHandler), new object[] { this, e} );
			}
			else
			{
				ExceptionHandler.HandleException(sender, e.Exception);
			}
		}

		#region ITaskUiContext Members

		public void Install(ITaskUi taskUi)
		{
			taskUi.Parts[TaskUiPartName.Primary].PlaceIn(pnlCenter);
		}

		#endregion
	}
}
