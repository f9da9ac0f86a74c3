/*
 * Draws a rectangular border in BorderColor whose thickness is the panel's DockPadding.All, so the
 * stroke covers the padding band that docked children keep clear of. The border is drawn in the
 * background pass and again after the base foreground paint. Changing BorderColor repaints the
 * panel.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace ZalmeLin.Framework.Components
{
    public class PanelWithBorder : Panel
    {
        public PanelWithBorder()
        {
            InitializeComponent();
        }
        #region Private Data

        Container components = null;
        /// <summary>
        /// The Transparent default leaves the border invisible until a colour is set.
        /// </summary>
        Color borderColor = Color.Transparent;

        #endregion


        #region Event Handling

        #region Dispose

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && components != null)
                components.Dispose();
            base.Dispose(isDisposing);
        }
        #endregion

        #endregion


        #region Initialization

        #region InitializeComponent
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
        #endregion


        #region Properties

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public string BorderWidth
        {
            get
            {
                // Read-only text such as "3px" for padding 3; reading it also invalidates the
                // panel.
                Invalidate();
                return DockPadding.All + "px";
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int width = DockPadding.All;
            // A pen strokes centred on its path, so offsetting by half the width keeps the stroke
            // inside the panel. Example: width 4 puts the rectangle at (2,2) with size W-4 by H-4,
            // and the stroke spans pixels 0 to 4 from each edge.
            int dpad = width / 2;

            Rectangle bounds = new Rectangle(dpad, dpad,
                Size.Width - width, Size.Height - width);

            using (Pen pen = new Pen(BorderColor, DockPadding.All))
                g.DrawRectangle(pen, bounds);

        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);

            Graphics g = pevent.Graphics;

            int width = DockPadding.All;
            int dpad = width / 2;


            Rectangle bounds = new Rectangle(dpad, dpad,
                                        Size.Width - width, Size.Height - width);

            using (Pen pen = new Pen(BorderColor, DockPadding.All))
                g.DrawRectangle(pen, bounds);
        }

        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }
    }
}
