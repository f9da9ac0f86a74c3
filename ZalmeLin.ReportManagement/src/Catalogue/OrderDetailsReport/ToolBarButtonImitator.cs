/*
 * Draws a toolbar-style button by hand. Mouse handlers wired in InitializeComponent keep isMouseIn
 * and isMouseDown current and call Refresh, which repaints at once. OnPaint centers the image and
 * then, only while the pointer is inside, draws either a raised frame or, when pressed, dark right
 * and bottom edges. Outside the pointer, only the image on the Control back color shows.
 */
namespace ZalmeLin.ReportManagement.Catalogue.OrderDetailsReport
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ToolBarButtonImitator : System.Windows.Forms.UserControl
	{

		private bool isMouseIn = false;
		private bool isMouseDown = false;
		private Image image;
		
		public ToolBarButtonImitator()
		{
			InitializeComponent();
		}

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				// Refresh repaints immediately, so a new image shows without waiting for another
				// invalidation.
				Refresh();
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			//
			// ToolBarButtonImitator
			//
			this.BackColor = System.Drawing.SystemColors.Control; 
			this.Name = "ToolBarButtonImitator"; 


            this.MouseLeave += new System.EventHandler( this.ToolBarButtonImitator_MouseLeave );
            this.MouseEnter += new System.EventHandler( this.ToolBarButtonImitator_MouseEnter );
            this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.ToolBarButtonImitator_MouseMove );
            this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.ToolBarButtonImitator_MouseDown );
            this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.ToolBarButtonImitator_MouseUp );
        }
        #endregion       

        private void ToolBarButtonImitator_MouseEnter(object sender, System.EventArgs e)
        {
            isMouseIn = true;
            Refresh();
        }

        private void ToolBarButtonImitator_MouseLeave(object sender, System.EventArgs e)
        {
            isMouseIn = false;
            Refresh();
        }

        private void ToolBarButtonImitator_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While the left button is held, isMouseDown follows isMouseIn: dragging out drops the
            // pressed look and dragging back in restores it, and each change repaints once.
            if (e.Button == MouseButtons.Left)
            {
                if (isMouseDown && !isMouseIn)
                {
                    isMouseDown = false;
                    Refresh();
                }
                else if (!isMouseDown && isMouseIn)
                {
                    isMouseDown = true;
                    Refresh();
                }
            }
        }

        private void ToolBarButtonImitator_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button presses; MouseUp clears the pressed state for any button.
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                Refresh();
            }
        }

        private void ToolBarButtonImitator_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            isMouseDown = false;
            Refresh();
        }


        protected override void OnPaint ( PaintEventArgs e )
        {
            // Paint the base control first
            base.OnPaint ( e );

            // Setup the graphic tools we need
            Graphics g = e.Graphics;
            // Right and Bottom land on the last pixel inside the clip area: a 24 by 22 clip gives
            // a rectangle whose Right is 23 and Bottom is 21.
            Rectangle rect = new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            Pen border = new Pen(SystemColors.ControlDarkDark);
            Pen highlight = new Pen(SystemColors.ControlLightLight);
            Pen shadow = new Pen(SystemColors.ControlDark);

            if (image != null)
            {
                g.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2,
                    image.Width, image.Height);
            }

            if (isMouseIn)
            {
                if (isMouseDown)
                {
                    // The pressed look is an outer dark line and an inner shadow line along the
                    // right and bottom edges.
                    g.DrawLine(border, rect.Right, rect.Top, rect.Right, rect.Bottom);
                    g.DrawLine(border, rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                    g.DrawLine(shadow, rect.Right - 1, rect.Top + 1, rect.Right - 1, rect.Bottom - 1);
                    g.DrawLine(shadow, rect.Right - 1, rect.Bottom -1, rect.Left + 1, rect.Bottom -1);
                }
                else
                {
                    // The hover look has dark outer lines on the left, top and right, inner
                    // highlight lines on the left and top, and inner shadow lines on the right and
                    // bottom, which makes the button look raised.
                    g.DrawLine(border, rect.Left, rect.Top, rect.Left, rect.Bottom);
                    g.DrawLine(highlight, rect.Left + 1, rect.Top + 1, rect.Left + 1, rect.Bottom - 1);
                    g.DrawLine(highlight, rect.Left + 1, rect.Top + 1, rect.Right - 1, rect.Top + 1);
                    g.DrawLine(border, rect.Left, rect.Top, rect.Right, rect.Top);
                    g.DrawLine(border, rect.Right, rect.Top, rect.Right, rect.Bottom);
                    g.DrawLine(shadow, rect.Right - 1, rect.Top + 1, rect.Right - 1, rect.Bottom - 1);
                    g.DrawLine(shadow, rect.Right - 1, rect.Bottom -1, rect.Left + 1, rect.Bottom -1);

                }
            }
        }
    }
}
