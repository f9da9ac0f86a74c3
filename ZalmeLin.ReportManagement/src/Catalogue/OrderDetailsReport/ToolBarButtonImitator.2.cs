/*
 * Paints a flat button in the style of a toolbar button, tracking hover in mouseEnter and the
 * pressed state in capture through the mouse overrides. Each mouse change sets a flag and
 * invalidates. OnPaint then draws a sunken 3D border while hovered and pressed, a raised border
 * while only hovered, and a plain control-colored fill otherwise. Leaving the control clears both
 * flags, so moving out while pressed drops the pressed look.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.ReportManagement.Catalogue.OrderDetailsReport
{
	public class ToolBarButtonImitator : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		bool mouseEnter = false;

		Image image;

		bool capture = false;

		public ToolBarButtonImitator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e) {
			Graphics graphics = e.Graphics;
			if (mouseEnter && capture) {
				ControlPaint.DrawBorder3D(graphics, ClientRectangle, Border3DStyle.SunkenInner, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle);
			}

			if (mouseEnter && !capture) {
				ControlPaint.DrawBorder3D(graphics, ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle);
			}

			if (!mouseEnter && !capture) {
				graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
			}


			// The image is centered in the client area and shifted one pixel right and down while
			// pressed: a 16 by 16 image in a 24 by 22 control draws at (4, 3), or at (5, 4) when
			// pressed.
			if (image != null && !capture) {
				graphics.DrawImage(image, ClientRectangle.Width / 2 - image.Width / 2, ClientRectangle.Height / 2 - image.Height / 2);
			}

			if (image != null && capture) {
				graphics.DrawImage(image, ClientRectangle.Width / 2 - image.Width / 2 + 1, ClientRectangle.Height / 2 - image.Height / 2 + 1);
			}

		}

		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			mouseEnter = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave (e);
			mouseEnter = false;
			capture = false;
			Invalidate();
		}

		public Image Image {
			get {
				return image;
			}
			// Setting the image only stores it; it appears at the next repaint.
			set {
				image = value;
			}
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged (e);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			capture = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			capture = false;
			Invalidate();
		}
	}
}
