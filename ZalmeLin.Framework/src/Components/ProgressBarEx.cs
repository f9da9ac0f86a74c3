/*
 * Animates a marquee marker across an inner double-buffered panel, with the outer control's
 * BackColor showing through its one-pixel padding as a frame. A timer shifts the marker 5 pixels
 * per tick and wraps it. The panel's Paint handler fills the marker with a gradient from
 * transparent to MarkerColor. Start calls InitMarker and enables the timer, and Stop disables it.
 * InitMarker also runs on load and on resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Provides a Windows Vista-like marquee progress bar
	/// </summary>
	public partial class ProgressBarEx : System.Windows.Forms.UserControl
	{
		private ProgressBarEx.PanelEx pnlBack;
		private System.ComponentModel.IContainer components;

		private System.Drawing.RectangleF marker;
		private System.Windows.Forms.Timer timer;

		private System.Drawing.Color markerColor;
		private float markerLength;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlBack = new ProgressBarEx.PanelEx();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.Location = new System.Drawing.Point(1, 1);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(358, 22);
			this.pnlBack.TabIndex = 0;
			this.pnlBack.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBack_Paint);

			this.timer.Interval = 5;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
		
			this.BackColor = Color.DodgerBlue;
			this.Controls.Add(this.pnlBack);
			this.DockPadding.All = 1;
			this.Name = "ProgressBarEx";
			this.Size = new System.Drawing.Size(360, 24);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Pads the inner panel, not the outer frame, which keeps its padding of 1.
		/// </summary>
		public int FlatBorderWidth
		{
			get { return pnlBack.DockPadding.All; }
			set { pnlBack.DockPadding.All = value; }
		}

		public Color ProgressBackColor
		{
			get { return pnlBack.BackColor; }
			set { pnlBack.BackColor = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);			
			InitMarker();
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			InitMarker();
		}
		void timer_Tick(object sender, EventArgs e)
		{
			// Example: panel width 358 and marker width 60; once X reaches 358 it jumps to -60,
			// and this tick moves it to -55 so it re-enters from the left.
			if (marker.X >= this.pnlBack.ClientRectangle.Width)
				this.marker.X = -this.marker.Width;

			this.marker.X += 5;
			this.pnlBack.Invalidate();
		}

		public void Start()
		{
			this.InitMarker();
			timer.Enabled = true;
		}

		public void Stop()
		{
			timer.Enabled = false;
		}

		private void pnlBack_Paint(object sender, PaintEventArgs e)
		{			
			// The brush constructor needs a marker with non-zero width and height, so the marker
			// must be sized before the panel paints.
			using(LinearGradientBrush brush = new LinearGradientBrush(this.marker, Color.Transparent,
				this.markerColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
			{
				RectangleF middle = this.marker;
				// Trims a pixel from each side so the fill stays inside the brush rectangle.
				middle.Inflate(-1, 0);
				e.Graphics.FillRectangle(brush,middle);
			}
		}
		#region Properties

		public Color MarkerColor
		{
			get { return markerColor; }
			set { markerColor = value; this.pnlBack.Invalidate(); }
		}
		public float MarkerLength
		{
			get { return markerLength; }
			set { markerLength = value; }
		}

		#endregion

		#region Inner Panel class
		// use inner  panel class to enable double buffered
		class PanelEx:Panel
		{
			public PanelEx()
			{
				this.SetStyle(ControlStyles.DoubleBuffer
					| ControlStyles.AllPaintingInWmPaint
					| ControlStyles.UserPaint, true);
			}
		}
		#endregion
	}

}
