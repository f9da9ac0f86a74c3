/*
 * Pair of X/Y spans stored as boxed ints, where null means undefined. Every change goes through
 * SetSpan. SetSpan does nothing when the value is equal, and otherwise raises a before event,
 * stores the value, then raises an after event. The int indexer reads undefined as 0 and turns a 0
 * it is given into undefined.
 */
using System;
using System.Drawing;

namespace ZalmeLin.TemplateManagement.LayoutControl {
    public class Dimension {
        /// <summary>
        /// Both spans undefined.
        /// </summary>
        public static readonly Dimension Emty = new Dimension(null, null);

        private object x,y;

        /// <summary>
        /// Copies from Emty, so both spans start undefined. Because the new fields are already
        /// null, no events fire.
        /// </summary>
        public Dimension() : this(Emty) {
        }

        public Dimension(Size size) : this(size.Width, size.Height) {
        }

        public Dimension(Point location) : this(location.X, location.Y) {
        }

        /// <summary>
        /// Copies through SetSpan, keeping the undefined state of each span.
        /// </summary>
        public Dimension(Dimension dimension) {
            SetSpan(DimensionDirection.X, dimension.GetSpan(DimensionDirection.X));
            SetSpan(DimensionDirection.Y, dimension.GetSpan(DimensionDirection.Y));
        }

        /// <summary>
        /// Stores the values directly, so 0 here is a defined span, unlike setting 0 through the
        /// indexer.
        /// </summary>
        public Dimension(int x, int y) {
            this.x = x;
            this.y = y;
        }

        private Dimension(object x, object y) {
            this.x = x;
            this.y = y;
        }

        
        private object GetSpan(DimensionDirection dimensionDirection) {
            if (dimensionDirection == DimensionDirection.X) {
                return x;
            }
            return y;
        }

        private void SetSpan(DimensionDirection dimensionDirection, object value) {
            object oldValue = GetSpan(dimensionDirection);
            // object.Equals compares boxed ints by value, so setting the same number raises no
            // events.
            if (object.Equals(oldValue, value)) {
                return;
            }            
            // Listeners on the before event still see the old value in this object; the new one is
            // in the event args.
            OnBeforeSpanChanged(CreateEvent(dimensionDirection, value));
            if (dimensionDirection == DimensionDirection.X) {
                this.x = value;
            }
            else {
                this.y = value;   
            }
            OnAfterSpanChanged(CreateEvent(dimensionDirection, value));
        }

        /// <summary>
        /// Undefined spans become 0.
        /// </summary>
        public Size ToSize {
            get {
                return new Size(X, Y);
            }
        }

        public int X {
            get { return this[DimensionDirection.X]; }
            set { this[DimensionDirection.X] = value; }
        }

        public bool XDefined {
            get { return IsDefined(DimensionDirection.X); }
        }

        public int Y {
            get { return this[DimensionDirection.Y]; }
            set { this[DimensionDirection.Y] = value; }
        }

        public bool YDefined {
            get { return IsDefined(DimensionDirection.Y); }
        }

        public void Reset() {
            Reset(DimensionDirection.X);
            Reset(DimensionDirection.Y);
        }

        public void Reset(DimensionDirection dimensionDirection) {
            SetSpan(dimensionDirection, null);
        }

        protected SpanChangedEventArgs CreateEvent(DimensionDirection dimensionDirection, object span) {
            // For an undefined span, Value is 0 and ValueDefined is false.
            return new SpanChangedEventArgs(dimensionDirection, span != null ? (int) span : 0, span != null);
        }

        private event EventHandler beforeDimensionChanged;
        public event EventHandler BeforeDimensionChanged {
            add { beforeDimensionChanged += value; }
            remove { beforeDimensionChanged -= value; }
        }

        protected virtual void OnBeforeSpanChanged(SpanChangedEventArgs e) {
            if (beforeDimensionChanged != null) {
                beforeDimensionChanged(this, e);
            }
        }

        private event EventHandler afterDimensionChanged;
        public event EventHandler AfterDimensionChanged {
            add { afterDimensionChanged += value; }
            remove { afterDimensionChanged -= value; }
        }

        protected virtual void OnAfterSpanChanged(SpanChangedEventArgs e) {
            if (afterDimensionChanged != null) {
                afterDimensionChanged(this, e);
            }
        }
        

        public Point ToPoint {
            get {
                return new Point(X, Y);
            }
        }

        public bool IsDefined() {
            return IsDefined(DimensionDirection.X) && IsDefined(DimensionDirection.Y);
        }

        public bool IsDefined(DimensionDirection dimensionDirection) {
            return GetSpan(dimensionDirection) != null;
        }

        public override string ToString() {
            // Example: X 5 with Y undefined gives { X = 5, Y = undefined }.
            return string.Format("{{ X = {0}, Y = {1} }}", IsDefined(DimensionDirection.X) ? X.ToString() : "undefined", IsDefined(DimensionDirection.Y) ? Y.ToString() : "undefined");
        }

        public static DimensionDirection GetPerpendicularDirection(DimensionDirection dimensionDirection) {
            if (dimensionDirection == DimensionDirection.X) {
                return DimensionDirection.Y;
            }
            return DimensionDirection.X;
        }

        public int this[DimensionDirection dimensionDirection] {
            get {
                if (!IsDefined(dimensionDirection)) {
                    return 0;
                }
                return (int)GetSpan(dimensionDirection);
            }
            set {
                // Setting 0 makes the span undefined; for example, after X = 0, XDefined is false.
                SetSpan(dimensionDirection, value != 0 ? (object)value : (object)null);
            }
        }

        /// <summary>
        /// Keeps each span's defined state. Event subscribers are not carried over.
        /// </summary>
        public object Clone() {
            return new Dimension(XDefined ? (object) X : null, YDefined ? (object) Y : null);
        }
    }
}
