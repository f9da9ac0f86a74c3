/*
 * A slider control drawn entirely from images: a background, a tracker image placed at the
 * committed Value, and a drag image placed at ValueDrag. Pressing and moving the mouse maps the
 * cursor X to ValueDrag through the TrackerDragLocation setter. Releasing the button commits that
 * to Value through the TrackerLocation setter, which ignores its argument. The Left and Right
 * arrow keys step Value by one. Both values stay within 0 to MaximumValue, and setting either one
 * raises ValueChanged and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Components
{
    public class TrackBarEx : UserControl
    {
        private const int step = 1;

        /// <summary>
        /// Committed position; the Value setter also copies it into valueDrag, so the drag image
        /// snaps back to it.
        /// </summary>
        private int value;
        /// <summary>
        /// Position shown by the drag image while the mouse is held; it can run ahead of value
        /// until the button is released.
        /// </summary>
        private int valueDrag;

        private Image trackerImage;
        private Image trackerDragImage;
        private Image backgroungImageDisabled;
        private Image backgroundImageFocused;
        private EventHandler valueChanged;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Upper bound of both values, 255 unless changed; a bound of 0 makes both tracker
        /// locations Point.Empty.
        /// </summary>
        private int maximumValue = 255;
        /// <summary>
        /// Stays 0 here; it offsets tracker X and Y and is subtracted from both sides of the width
        /// when mapping the cursor.
        /// </summary>
        private int padding = 0;
        /// <summary>
        /// True between mouse down and mouse up; only then does mouse movement move the drag
        /// tracker.
        /// </summary>
        private bool isMouseDown = false;
        private bool focused;
        /// <summary>
        /// Handlers are kept in valueChanged and called by OnValueChanged.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }
        public TrackBarEx()
        {
            InitializeComponent();
        }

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
        /// <summary>
        /// Default size 198 by 11; enabling or disabling the control triggers a repaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "TrackBarEx";
            this.Size = new System.Drawing.Size(198, 11);
            this.EnabledChanged += new EventHandler(TrackBarEx_EnabledChanged);
        }

        public Image TrackerImage
        {
            get { return trackerImage; }
            // Repaints so the new image shows at once; a null image hides the committed tracker,
            // since OnPaint skips it.
            set
            {
                trackerImage = value;
                Invalidate();
            }
        }

        public Image TrackerDragImage
        {
            get { return trackerDragImage; }
            set
            {
                trackerDragImage = value;
                Invalidate();
            }
        }

        
        /// <summary>
        /// Pressing jumps the drag tracker straight to the click point; the ValueDrag setter behind
        /// TrackerDragLocation raises ValueChanged and does the repaint.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            isMouseDown = true;
            TrackerDragLocation = new Point(e.X, e.Y);
        }
        /// <summary>
        /// Assigning TrackerLocation ignores the point and copies ValueDrag into Value, so the last
        /// drag position becomes the committed value and ValueChanged fires again.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            isMouseDown = false;
            TrackerLocation = TrackerDragLocation;
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point p = new Point(e.X, e.Y);

            // The point is not clamped here; the TrackerDragLocation setter clamps it, so dragging
            // past either edge pins the value at 0 or MaximumValue.
            if (isMouseDown)
            {
                TrackerDragLocation = p;
                Invalidate();
            }
        }

        /// <summary>
        /// Edges count as inside: a point with X equal to Width or Y equal to Height returns true,
        /// while any negative coordinate returns false.
        /// </summary>
        protected bool inArea(Point cursorPosition)
        {
            bool result = true;

            if ((cursorPosition.X > this.Width) ||
                (cursorPosition.Y > this.Height) ||
                (cursorPosition.X < 0) ||
                (cursorPosition.Y < 0))
            {
                result = false;
            }

            return result;
        }

        public int Value
        {
            get 
            { 
                return value;
            }
            // Accepts 0 through MaximumValue inclusive and throws InvalidCastException otherwise.
            // It raises ValueChanged and repaints even when the value is unchanged.
            set
            {
                if ((value > MaximumValue) || (value < 0))
                {
                    throw new InvalidCastException("Value must be between 0 and " + MaximumValue + ".");
                }
                
                this.value = value;
                valueDrag = value;
                OnValueChanged();
                Invalidate();
            }
        }
        public int ValueDrag
        {
            get
            {
                return valueDrag;
            }
            // Same range rule as Value, but it only moves the drag tracker. ValueChanged fires on
            // every drag step, so handlers that read Value during a drag still see the old
            // committed value.
            set
            {
                if ((value > MaximumValue) || (value < 0))
                {
                    throw new InvalidCastException("Value must be between 0 and " + MaximumValue + ".");
                }
                valueDrag = value;
                OnValueChanged();
                Invalidate();
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey  (ref msg, keyData);
        }
        /// <summary>
        /// The bound checks keep Value inside 0..MaximumValue, so the setter never throws here: at
        /// 0 Left does nothing, and at MaximumValue Right does nothing.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Right)
            {
                if (Value < MaximumValue)
                {
                    Value++;
                    valueDrag = Value;
                }
            }

            if (e.KeyCode == Keys.Left)
            {
                if (Value >= 1)
                {
                    Value--;
                    valueDrag = Value;
                }
            }
        }

        /// <summary>
        /// Reporting Left and Right as input keys makes them reach OnKeyDown instead of moving
        /// focus to another control. A key with modifiers, such as Shift+Right, matches neither
        /// case and is left to the base class.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            bool result = false;
            switch (keyData)
            {
                case Keys.Right:
                case Keys.Left:
                    result = true;
                    break;
                default:
                    result = base.IsInputKey(keyData);
                    break;
            }
            return result;
        }
        /// <summary>
        /// The flag makes OnPaintBackground choose BackgroundImageFocused; the setter does not
        /// repaint, so the Invalidate here is needed.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            TrackerFocused = true;
            Invalidate();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            TrackerFocused = false;
            Invalidate();
        }
        /// <summary>
        /// Committed tracker rectangle: location from TrackerLocation, size from the tracker image,
        /// or an empty size when there is none.
        /// </summary>
        protected Rectangle TrackerBounds
        {
            get
            {
                return new Rectangle(TrackerLocation, TrackerImage != null ? TrackerImage.Size : Size.Empty);
            }
        }
        protected Rectangle TrackerDragBounds
        {
            get
            {
                return new Rectangle(TrackerDragLocation, TrackerDragImage != null ? TrackerDragImage.Size : Size.Empty);
            }
        }
        protected virtual void OnValueChanged()
        {
            if (valueChanged != null)
            {
                valueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Storing a new bound does not recheck the current Value or repaint; the range check only
        /// runs on the next Value or ValueDrag assignment.
        /// </summary>
        public int MaximumValue
        {
            get
            {
                return maximumValue;
            }
            set
            {
                maximumValue = value;
            }
        }

        protected Point TrackerLocation
        {
            get
            {
                // Point.Empty when there is no image to size, or when MaximumValue is 0, which
                // would divide by zero below.
                if (TrackerImage == null)
                {
                    return Point.Empty;
                }
                if (MaximumValue == 0)
                {
                    return Point.Empty;
                }
                Point pr = new Point();
                // Integer math, multiplied before dividing so the fraction is not lost. Example:
                // width 198, image 10, Value 128 and maximum 255 give 188 * 128 / 255 = 94.
                pr.X = padding + ((ClientSize.Width) - TrackerImage.Width) * Value / MaximumValue;
                pr.Y = padding;
                return pr;
            }
            set
            {
                // The assigned point is ignored; setting this location commits the drag value.
                Value = ValueDrag;
            }
        }

        protected Point TrackerDragLocation
        {
            get
            {
                if (TrackerDragImage == null)
                {
                    return Point.Empty;
                }
                if (MaximumValue == 0)
                {
                    return Point.Empty;
                }
                Point pr = new Point();
                // Same formula as TrackerLocation, using ValueDrag and the drag image width.
                pr.X = padding + ((ClientSize.Width) - TrackerDragImage.Width) * ValueDrag / MaximumValue;
                pr.Y = padding;
                return pr;
            }
            set
            {
                // With no usable width there is nothing to map onto, so ValueDrag stays as it is.
                if ((ClientSize.Width - padding * 2) == 0)
                {
                    return ;
                }
                // The fraction divides by the whole client width minus padding, not by the width
                // left after the image. Example: width 198 and cursor X 99 give 0.5 and ValueDrag
                // (int)(255 * 0.5) = 127. X 250 gives 1.26, clamped to 1, so 255; a negative X
                // clamps to 0.
                float v = (float)(value.X - padding) / (float)(ClientSize.Width - padding * 2);
                v = Math.Max(Math.Min(v, 1.00f), 0);
                ValueDrag = (int)(MaximumValue * v);
            }	
        }

        /// <summary>
        /// The drag image is drawn after the committed tracker, so it lies on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics api = e.Graphics; ;
            if (trackerImage != null)
            {
                api.DrawImage(TrackerImage, TrackerBounds);
            }
            if (trackerDragImage !=null)
            {
                api.DrawImage(TrackerDragImage, TrackerDragBounds);
            }
        }

        /// <summary>
        /// Setting this does not repaint; the focus handlers call Invalidate themselves.
        /// </summary>
        public bool TrackerFocused
        {
            get
            {
                return focused;
            }
            set
            {
                focused = value;
            }
        }

        /// <summary>
        /// The base background painting is not called, so nothing is drawn when neither image
        /// applies. When focused, BackgroundImageFocused wins over BackgroundImage and is stretched
        /// to the client rectangle.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            if (TrackerFocused && BackgroundImageFocused != null)
            {
                g.DrawImage(BackgroundImageFocused, ClientRectangle);
                return;
            }
            else  if (this.BackgroundImage != null)
            {
                g.DrawImage(this.BackgroundImage, ClientRectangle);
            }
        }
        /// <summary>
        /// Tracker positions depend on ClientSize.Width, so a resize needs a repaint.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Invalidate();
        }

        private void TrackBarEx_EnabledChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        public Image BackgroungImageDisabled
        {
            get { return backgroungImageDisabled; }
            set
            {
                backgroungImageDisabled = value;
            }
        }

        public Image BackgroundImageFocused
        {
            get { return backgroundImageFocused; }
            // No repaint here; the image shows from the next background paint while focused.
            set
            {
                backgroundImageFocused = value;
            }
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }

}
