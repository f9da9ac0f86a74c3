/*
 * Paints a button only from two images stretched to its size: StateImage normally and PressedImage
 * while the mouse is captured after a press. Mouse down, up and leave each force a repaint so the
 * image follows the capture state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// A button drawn from a normal and a pressed image.
	/// </summary>
	public class ImageButton : System.Windows.Forms.Button
	{
		private Image stateImage;
		private Image pressedImage;

		public ImageButton()
		{
			TabStop=false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Base painting is skipped, so a null image for the current state leaves the button
			// undrawn.
			if(!Capture && StateImage!=null)
				e.Graphics.DrawImage(StateImage,0,0,Size.Width,Size.Height);
			if(Capture && PressedImage!=null)
				e.Graphics.DrawImage(PressedImage,0,0,Size.Width,Size.Height);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			Invalidate();
		}

		[Browsable(true)]
		public Image StateImage
		{
			get {return stateImage;}
			// Setting an image does not repaint; it appears on the next paint.
			set {stateImage=value;}
		}

		[Browsable(true)]
		public Image PressedImage
		{
			get {return pressedImage;}
			set {pressedImage=value;}
		}
	}
}
