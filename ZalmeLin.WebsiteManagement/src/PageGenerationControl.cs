/*
 * Shows a label while a page preview is being generated. Start shows the label and Stop hides it.
 * When AutoStop is set, a 500 ms timer adds up elapsed time and calls Stop once AutoStopTimeLength
 * is passed. The control resizes itself to the label whenever the label's size changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.Asynchronized;
using ZalmeLin.Framework.CommonUtils.Operations ;

namespace ZalmeLin.WebsiteManagement
{
	public class PageGenerationControl : System.Windows.Forms.UserControl
	{		
		private System.Windows.Forms.Label lblLabel;
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;
		private TimeSpan autoStopTimeLength;
		private bool autoStop;		

		public PageGenerationControl()
		{
			InitializeComponent();
		}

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



		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblLabel = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblLabel
			// 
			this.lblLabel.AutoSize = true;
			this.lblLabel.BackColor = System.Drawing.Color.Transparent;
			this.lblLabel.ForeColor = System.Drawing.Color.White;
			this.lblLabel.Location = new System.Drawing.Point(0, 0);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new System.Drawing.Size(115, 16);
			this.lblLabel.TabIndex = 2;
			this.lblLabel.Text = "Refreshing  Preview...";
			this.lblLabel.Visible = false;
			this.lblLabel.SizeChanged += new System.EventHandler(this.lblLabel_SizeChanged);
			// 
			// timer
			// 
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// PageGenerationControl
			// 
			this.Controls.Add(this.lblLabel);
			this.Name = "PageGenerationControl";
			this.Size = new System.Drawing.Size(112, 16);
			this.ResumeLayout(false);

		}
		#endregion

		private void lblLabel_SizeChanged(object sender, System.EventArgs e)
		{
			// The label is AutoSize, so a change of text or font resizes the whole control to
			// match.
			ClientSize = lblLabel.Size;
		}

		#region
		public Color LabelColor
		{
			get {return lblLabel.ForeColor;}
			set {lblLabel.ForeColor = value;}
		}
		public void Start()
		{
			ticksAfterLastStart = 0;
			// AutoStop is read only here. Setting it after Start does not start the timer for that
			// run.
			if (AutoStop)
			{
				this.timer.Start ();
			}
			lblLabel.Visible = true;
		}
		public void Stop()
		{
			ticksAfterLastStart = 0;
			timer.Stop ();
			lblLabel.Visible = false;
		}
		#endregion
		/// <summary>
		/// This holds milliseconds, counted from timer intervals rather than clock ticks, and each
		/// Start or Stop resets it to zero.
		/// </summary>
		private long ticksAfterLastStart;
		
		private void timer_Tick(object sender, System.EventArgs e)
		{
			ticksAfterLastStart += timer.Interval;
			// The comparison is strictly greater. With AutoStopTimeLength of 2 s, the count
			// reaches 500, 1000, 1500 and 2000 without stopping, and Stop runs on the fifth tick
			// at 2500.
			if (ticksAfterLastStart > autoStopTimeLength.TotalMilliseconds)
			{
				Stop ();
			}
		}

		#region Properties
		public TimeSpan AutoStopTimeLength
		{
			get { return autoStopTimeLength; }
			set { autoStopTimeLength = value; }
		}

		public bool AutoStop
		{
			get { return autoStop; }
			set { autoStop = value; }
		}
		#endregion
	}
}
