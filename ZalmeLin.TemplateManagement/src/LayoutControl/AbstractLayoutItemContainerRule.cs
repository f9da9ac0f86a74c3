/*
 * Base for the layout rules of a LayoutItemContainer. The constructor subscribes to the owner's
 * size change event, and before each change the rule copies the new span into its own Dimension.
 * Layout runs the subclass's DoLayout once, then skips until ResetLayout clears the flag. Dispose
 * resets the layout and unsubscribes.
 */
using System;
using System.Drawing;

namespace ZalmeLin.TemplateManagement.LayoutControl {
    public abstract class AbstractLayoutItemContainerRule {

        private LayoutItemContainer owner;
        private Dimension ownerSize;
        /// <summary>
        /// The delegate is kept so the same instance can be removed in Dispose.
        /// </summary>
        private EventHandler beforeDimensionChanged;
        /// <summary>
        /// True once DoLayout has run; ResetLayout sets it back to false.
        /// </summary>
        private bool layoutingValid;

        public AbstractLayoutItemContainerRule(LayoutItemContainer owner) {
            this.owner = owner;
            this.ownerSize = new Dimension();
            this.beforeDimensionChanged = new EventHandler(Size_BeforeDimensionChanged);
            owner.Size.BeforeDimensionChanged += beforeDimensionChanged;
            ResetLayout();
        }

        /// <summary>
        /// A finalizer that runs calls Dispose to remove the event subscription.
        /// </summary>
        ~AbstractLayoutItemContainerRule() {
            Dispose();
        }

        /// <summary>
        /// Always clears the flag. Children's sizes and locations are reset only when the owner's
        /// description exists and is ready.
        /// </summary>
        public virtual void ResetLayout() {
            layoutingValid = false;
            
            if (owner.Description == null || !owner.Description.IsReady) {
                return;
            }

            foreach (LayoutItem child in Children) {
                child.Size.Reset();
                child.Location.Reset();
            }
        }

        protected LayoutItemCollection Children {
            get {
                return owner.Children;
            }
        }

        protected int MaximumChildrenCount {
            get {
                return owner.MaximumChildrenCount;
            }
        }

        protected Dimension Size {
            get {
                return ownerSize;
            }
        }

        public Rectangle GetAddingItemBounds(int index, LayoutItem item) {
            Rectangle result = GetAddingItemLocalBounds(index, item);
            // Converts local to root coordinates. For example, a local position of (5,10) in a
            // container at (100,200) gives (105,210).
            result.Location = new Point(BoundsInRootCoordinates.X + result.X, BoundsInRootCoordinates.Y + result.Y);
            return result;
        }

        public void Layout() {
            // Repeated calls do nothing until ResetLayout.
            if (!layoutingValid) {
                DoLayout();
                layoutingValid = true;
            }
        }
        public abstract int DefaultMaximumChildrenCount { get; }

        public abstract int GetAddingItemIndex(Point point);
        protected Dimension ChildDelitemers {
            get {
                return owner.ChildDelitemers;
            }
        }

        protected Rectangle BoundsInRootCoordinates {
            get {
                return owner.BoundsInRootCoordinates;
            }
        }

        private void Size_BeforeDimensionChanged(object sender, EventArgs eventArgs) {
            OnBeforeSizeChanged((SpanChangedEventArgs)eventArgs);
        }

        /// <summary>
        /// Runs before the owner's span changes. An undefined span resets the copy instead of
        /// setting it.
        /// </summary>
        protected virtual void OnBeforeSizeChanged(SpanChangedEventArgs e) {
            if (e.ValueDefined) {
                GetMaximumSpan(e.DimensionDirection);
                GetMinimumSpan(e.DimensionDirection);
            }
            if (e.ValueDefined){
                // The Dimension indexer stores 0 as undefined, so a value of 0 leaves this span
                // undefined.
                Size[e.DimensionDirection] = e.Value;
            }
            else {
                Size.Reset(e.DimensionDirection);
            }
        }

        public abstract int GetMinimumSpan(DimensionDirection dimensionDirection);
        public abstract int GetMaximumSpan(DimensionDirection dimensionDirection);

        protected abstract void DoLayout();

        protected abstract Rectangle GetAddingItemLocalBounds(int index, LayoutItem item);

        /// <summary>
        /// Removes the subscription and stops the finalizer from running Dispose a second time.
        /// </summary>
        public virtual void Dispose() {
            ResetLayout();
            owner.Size.BeforeDimensionChanged -= beforeDimensionChanged;
            GC.SuppressFinalize(this);
        }

        public abstract Dimension Weight {
            get;
        }
    }
}
