/*
 * Borderless, centred splash form that refuses to close until ForseClose is called. While it lives
 * it listens to OperationScope.BeginDisplayingProgress and stores the reported operation. A form
 * timer then swaps a ProgressControl watching that operation into the about control. When the
 * operation ends, the control is removed and the timer restarted, and lock(this) guards
 * operationInformation between the event's thread and the timer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.LogicManagement
{
	public class SplashScreenForm : BaseForm
	{

		private AboutControl ctrlAbout;

		/// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timeBeginProgressHandler;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreenForm));
			this.ctrlAbout = new ZalmeLin.LogicManagement.AboutControl();
			this.timeBeginProgressHandler = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// ctrlAbout
			// 
			this.ctrlAbout.BackColor = System.Drawing.Color.White;
			this.ctrlAbout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ctrlAbout.Location = new System.Drawing.Point(0, 0);
			this.ctrlAbout.Name = "ctrlAbout";
			this.ctrlAbout.Size = new System.Drawing.Size(542, 253);
			this.ctrlAbout.TabIndex = 0;
			// 
			// timeBeginProgressHandler
			// 
			this.timeBeginProgressHandler.Tick += new System.EventHandler(this.timeBeginProgressHandler_Tick);
			// 
			// SplashScreenForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.DarkGray;
			this.ClientSize = new System.Drawing.Size(542, 253);
			this.Controls.Add(this.ctrlAbout);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SplashScreenForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
        #endregion

		private bool showProgressInSplash = true;
		/// <summary>
		/// Set only by ForseClose; while false, OnClosing cancels every close request.
		/// </summary>
		private bool canClose = false;

		public SplashScreenForm()
		{
			if (showProgressInSplash)
				OperationScope.BeginDisplayingProgress +=
					new EventHandler(SeparateThreadOperationExecutorScope_BeginShowProgress);

			InitializeComponent();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			if (!canClose) 
			{
				e.Cancel = true;
			}
			else 
			{
				//remove sync bind
				RemoveSynchronousLongTimeOperationHandler();
			}
		}
		/// <summary>
		/// Removing a new delegate instance detaches the one added in the constructor, as delegates
		/// compare by target and method.
		/// </summary>
		private void RemoveSynchronousLongTimeOperationHandler()
		{
			OperationScope.BeginDisplayingProgress -=
				new EventHandler(SeparateThreadOperationExecutorScope_BeginShowProgress);
		}


		public void ForseClose()
		{			
			RemoveSynchronousLongTimeOperationHandler();
			canClose = true;
			Close();
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			Text = ResourceMgr.GetRS(GetType(), "#application_name");
			// The splash is the application form until MainForm.OnLoad replaces it.
			WinUtils.ApplicationForm = this; 

			
			// No interval is set, so the WinForms default of 100 ms applies.
			timeBeginProgressHandler.Start();
		}

		private IOperationInformation operationInformation = null;
		private void SeparateThreadOperationExecutorScope_BeginShowProgress(object sender, EventArgs e)
		{
			lock (this) // !!! dangerous place !
			{
				// The sender is cast to IOperationInformation; any other sender type throws
				// InvalidCastException.
				operationInformation = (IOperationInformation)sender;
			}
		}

		private void progressControl_OperationEnded(object sender, EventArgs e)
		{
			lock (this)
			{
				ctrlAbout.InformationControl = null;
				operationInformation = null;

				timeBeginProgressHandler.Start();
			}
		}

		/// <summary>
		/// Stops the timer once an operation is present, so only one ProgressControl is created per
		/// operation; progressControl_OperationEnded restarts it.
		/// </summary>
		private void timeBeginProgressHandler_Tick(object sender, EventArgs e)
		{
			lock (this)
			{
				if (operationInformation == null) 
				{
					ctrlAbout.InformationControl = null;
				}
				else 
				{
					timeBeginProgressHandler.Stop();
					ProgressControl progressControl = new ProgressControl();
					progressControl.OperationEnded += new EventHandler(progressControl_OperationEnded);
					ctrlAbout.InformationControl = progressControl;
					progressControl.BeginWatching(operationInformation);
				}
			}
		}

	}

}
