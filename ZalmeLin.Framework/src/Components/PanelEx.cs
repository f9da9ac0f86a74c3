/*
 * Paints a panel's background image at its natural size in the top-left corner, anchors it to the
 * bottom-left corner, or scales it to the panel's height. It fills the rest of the client area
 * with BackColor. The layout is chosen through BackgroundImageLayout. OnSizeChanged repaints on
 * every resize because the bottom-anchored and scaled positions depend on the panel's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
    public class PanelEx : System.Windows.Forms.Panel
	{
        #region Private Data
		/// <summary>
		/// Only LeftBottom and Stretch change the drawing; every other layout value draws the image
		/// unscaled at the top-left.
		/// </summary>
		private BackgroundImageLayout stretchBackgroundImage = 
            BackgroundImageLayout.LeftTop;
        private Size imageTruncationSize = new Size();
        private Point imageLocation = new Point();
		#endregion


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PanelEx():base()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			// 
			// PanelWithBackground
			// 
			this.Name = "PanelWithBackground";
			this.Size = new System.Drawing.Size(640, 480);

		}
		#endregion

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (BackgroundImage == null)
            {
                base.OnPaintBackground(pevent);
                return;
            }

            // The source is always the whole image; backRect starts at its natural size at the
            // origin and is moved or scaled below.
            Rectangle srcRect = 
                new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height);


            Rectangle backRect = new Rectangle(0, 0, 
                BackgroundImage.Width, BackgroundImage.Height);

			switch (stretchBackgroundImage)
            {
                case BackgroundImageLayout.LeftBottom:                    
                    // Example: client height 300 and image height 80 give Y = 220; an image taller
                    // than the client gets a negative Y and its top is cut off.
                    backRect.Location = new Point(backRect.X, 
                        ClientSize.Height - BackgroundImage.Height);
                    break;
				case BackgroundImageLayout.Stretch:
					// The scale comes from the outer Size height, not ClientSize. Example: panel
					// height 200 and a 100x50 image give scale 4 and a 400x200 rectangle, so a
					// wide image may run past the right edge.
					double scale = (double) base.Size.Height / BackgroundImage.Height;
					backRect.Width = (int) (BackgroundImage.Width * scale);
					backRect.Height = (int) (BackgroundImage.Height *scale);
					break;
            }

            Graphics g = pevent.Graphics;
            // BackColor is filled only outside the image rectangle, so the image area is painted
            // once.
            using (Region r = new Region(ClientRectangle))
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                r.Exclude(backRect);

                g.FillRegion(brush, r);
            }

            g.DrawImage(BackgroundImage, backRect, srcRect, GraphicsUnit.Pixel);
        }
        #region Event handlers
        protected override void OnSizeChanged(EventArgs eventargs)
        {
            base.OnSizeChanged(eventargs);
            if (IsHandleCreated && !IsDisposed)
            {
                Invalidate();
            }			
        }

        #endregion

		[DefaultValue(BackgroundImageLayout.LeftTop)]
		public BackgroundImageLayout BackgroundImageLayout 
		{
			get {return stretchBackgroundImage;}
			set {stretchBackgroundImage = value;}
		}

        public Size ImageTruncationSize
        {
            get { return imageTruncationSize; }
            set { imageTruncationSize = value; }
        }
        public Point ImageLocation
        {
            get { return imageLocation; }
            set { imageLocation = value; }
        }
	}
}
