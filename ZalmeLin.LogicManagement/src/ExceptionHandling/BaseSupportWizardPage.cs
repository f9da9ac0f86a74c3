/*
 * Base page for a support-request wizard. It draws a coloured title band across the top and gives
 * derived pages a shared way to report validation results and to ask the host to close. A host
 * calls ValidatePage with a step number and direction, and the page answers by raising
 * ValidateResult rather than by returning a value. SystemInfo, BackButton and NextButton are
 * assigned from outside and only stored here; WindowClosing is an empty hook for derived pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	/// <summary>
	/// Base page of the support request wizard.
	/// </summary>
	public class BaseSupportWizardPage : ControlledPage
	{
		private string				caption;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlDivTop;
		private System.Windows.Forms.Panel pnlDivLeft;
		private System.Windows.Forms.Panel pnlDivRight;
		private System.Windows.Forms.Panel pnlTitle;

		private SystemInfo			systemInfo;
		private Control				backButton;
		private Control				nextButton;

		/// <summary>
		/// Backing delegate for ValidateResult, kept as a field so OnValidateResult can test it for
		/// null before invoking it.
		/// </summary>
		private ValidateResultHandler validateResult;
		public event ValidateResultHandler ValidateResult
		{
			add
			{
				validateResult += value;
			}
			remove
			{
				validateResult -= value;
			}
		}

		private EventHandler closeMainWindow;
		public event EventHandler CloseMainWindow
		{
			add
			{
				closeMainWindow += value;
			}
			remove
			{
				closeMainWindow -= value;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts true and is only stored and exposed here; nothing in this class reads it.
		/// </summary>
		private bool				previosPageResult=true;

		public BaseSupportWizardPage()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlDivTop = new System.Windows.Forms.Panel();
			this.pnlDivLeft = new System.Windows.Forms.Panel();
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.pnlDivRight = new System.Windows.Forms.Panel();
			this.pnlTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(10, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(588, 38);
			this.lblTitle.TabIndex = 1;
			// 
			// pnlDivTop
			// 
			this.pnlDivTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlDivTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDivTop.Location = new System.Drawing.Point(10, 0);
			this.pnlDivTop.Name = "pnlDivTop";
			this.pnlDivTop.Size = new System.Drawing.Size(588, 10);
			this.pnlDivTop.TabIndex = 2;
			// 
			// pnlDivLeft
			// 
			this.pnlDivLeft.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlDivLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlDivLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlDivLeft.Name = "pnlDivLeft";
			this.pnlDivLeft.Size = new System.Drawing.Size(10, 48);
			this.pnlDivLeft.TabIndex = 3;
			// 
			// pnlTitle
			// 
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Controls.Add(this.pnlDivTop);
			this.pnlTitle.Controls.Add(this.pnlDivLeft);
			this.pnlTitle.Controls.Add(this.pnlDivRight);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(608, 48);
			this.pnlTitle.TabIndex = 4;
			// 
			// pnlDivRight
			// 
			this.pnlDivRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlDivRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlDivRight.Location = new System.Drawing.Point(598, 0);
			this.pnlDivRight.Name = "pnlDivRight";
			this.pnlDivRight.Size = new System.Drawing.Size(10, 48);
			this.pnlDivRight.TabIndex = 5;
			// 
			// BaseSupportWizardPage
			// 
			this.Controls.Add(this.pnlTitle);
			this.Name = "BaseSupportWizardPage";
			this.Size = new System.Drawing.Size(608, 408);
			this.pnlTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public virtual void ValidatePage(int step, StepType stepType)
		{
			// Default behaviour: every step passes with an empty message, so a page without its
			// own checks never blocks navigation.
			OnValidateResult(new ValidateResultEventArgs(step, true ,stepType, string.Empty));
		}

		protected virtual void OnValidateResult(ValidateResultEventArgs e)
		{
			// With no handler attached, the result is dropped and nothing else happens.
			if(validateResult!=null)
				validateResult(this, e);
		}

		protected void CloseMainVindow()
		{
			// Raised with EventArgs.Empty; derived pages call this helper because an event can
			// only be invoked from its own class.
			if(closeMainWindow != null)
				closeMainWindow(this, System.EventArgs.Empty);
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}
		public string Description
		{
			// The text lives in the title label itself, so setting Description changes the visible
			// title at once.
			get { return lblTitle.Text; }
			set { lblTitle.Text = value;}
		}

		public bool TitleVisible
		{
			get { return pnlTitle.Visible; }
			set { pnlTitle.Visible = value;}
		}

		public SystemInfo SystemInfo
		{
			get{ return systemInfo;}
			set{systemInfo = value;}
		}

		public Control BackButton
		{
			get { return backButton; }
			set { backButton = value; }
		}
		public Control NextButton
		{
			get { return nextButton; }
			set { nextButton = value; }
		}
		public bool PreviosPageResult
		{
			get { return previosPageResult; }
			set { previosPageResult = value; }
		}

		public virtual void WindowClosing()
		{
		}


	}


}
