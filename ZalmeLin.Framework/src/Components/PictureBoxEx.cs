/*
 * Draws Image centred in a double-buffered user control, shrunk to fit but never enlarged, and
 * repaints whenever the image or the size changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	public class PictureBoxEx : System.Windows.Forms.UserControl
	{
		Image image;

		[Category("Data"), DefaultValue(null)]
		public Image Image
		{
			get { return image;}
			set {image=value;this.Invalidate();}
		}

		public PictureBoxEx()
		{
			// This call is required by the Windows.Forms Designer.
			this.components = null;
			InitializeComponent();
			
			// These three styles route all painting through OnPaint into an off-screen buffer.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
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
		private System.ComponentModel.Container components;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// PictureBoxEx
			// 
			this.Name = "PictureBoxEx";
			this.Size = new System.Drawing.Size(328, 328);

		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			if(Image!=null)
			{
				Graphics g = e.Graphics;
				using (SolidBrush backBrush = new SolidBrush(this.BackColor))
					g.FillRectangle (backBrush, this.ClientRectangle); 

				// Per-axis fit factors, capped at 1 so a small image keeps its natural size; both
				// use the outer Bounds rather than the client area.
				float k1=((float)this.Bounds.Height) / ((float) this.Image.Height);
				float k2=((float)this.Bounds.Width) / ((float) this.Image.Width);
				
				if(k1 > 1.0)k1=1.0f;
				if(k2 > 1.0)k2=1.0f;
				Size sz1;
				// Uses the height factor when the width it yields still fits, otherwise the width
				// factor. Example: control 200x100 and image 400x100 give k1 = 1 and k2 = 0.5; 400
				// is not below 200, so the image is drawn 200x50 at (0,25).
				if((this.Image.Width * k1)<this.Bounds.Width)
					sz1=new Size((int)(Image.Width * k1), (int)(Image.Height * k1));				
				else
					sz1=new Size((int)(Image.Width * k2), (int)(Image.Height * k2));
				
				Rectangle rc1=new Rectangle(this.Bounds.Width/2 - (sz1.Width )/2, this.Bounds.Height/2 - (sz1.Height )/2, sz1.Width, sz1.Height);
				g.DrawImage(image, rc1);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			this.Invalidate();
		}
	}
}
