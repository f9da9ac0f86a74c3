/*
 * Binds a list-valued model property to a collection-valued control property, using an
 * IItemsCollectionFormatter to turn model items into control entries and control values back into
 * model items. In Auto mode the constructor picks the directions from the model's current value.
 * Whole transfers rebuild either the view or the model list, while item events from the model are
 * applied one item at a time between BeginUpdate and EndUpdate. For a TreeViewEx with LazyReading,
 * expanding a node asks an ObjectToTreeNodeItemFormatter to read that node's postponed content.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.Framework.Binding {
    public class ListPropertyBinding : AbstractPropertyBinding {
        private BindedItemEventHandler itemInserted;
        private BindedItemEventHandler itemChanged;
        private BindedItemEventHandler itemRemoved;

        /// <summary>
        /// Field initializers run before the base constructor, so this holds Auto while the base
        /// constructor calls BindHandlers; the constructor body then replaces it.
        /// </summary>
        private PropertyBindingFlags transferDirection = PropertyBindingFlags.Auto;

        /// <summary>
        /// Initializes a new instance of the ListPropertyBinding class.
        /// </summary>
        /// <param name="control">Control which is using Binding</param>
        /// <param name="controlPropertyName">Property of the Control.</param>
        /// <param name="model">Object, which property will be binded to the Control's member.</param>
        /// <param name="modelPropertyName">Property or field of the <i>model</i> object</param>
        /// <param name="propertyBindingFlags">Through which channels should be data transmitted? 
        /// For ListPropertyBinding: if object <i>model</i>'s property contains object 
        /// which does not implement <code>IList</code> interface, 
        /// <code>TransfersControlToModel</code> would be ignored. 
        /// By default, will be determined from <i>model</i>'s property.</param>
        public ListPropertyBinding(IComponent control, string controlPropertyName, object model, string modelPropertyName, IItemsCollectionFormatter itemsCollectionFormatter, PropertyBindingFlags propertyBindingFlags) : base(control, controlPropertyName, model, modelPropertyName, itemsCollectionFormatter) {
            this.transferDirection = propertyBindingFlags;
            // Auto always includes model-to-control and adds control-to-model only for a non-null,
            // writable, resizable IList. For example, an ArrayList value binds both ways, while an
            // array (fixed size) binds one way. Explicit flags are used as given.
            if (this.transferDirection == PropertyBindingFlags.Auto) {
                // ModelIsList is tested first so the IList cast in ModelValueAsList is only
                // reached when the declared property type allows it.
                if (this.ModelIsList && this.ModelValueAsList != null && !this.ModelValueAsList.IsReadOnly && !this.ModelValueAsList.IsFixedSize) {
                    this.transferDirection |= PropertyBindingFlags.TransfersControlToModel;
                }
                this.transferDirection |= PropertyBindingFlags.TransfersModelToControl;
            }
            // Fills the view once the direction is known; this returns without effect if
            // model-to-control is not set.
            this.TransferModelToView(false);
        }

        /// <summary>
        /// Runs from the base constructor before this class's constructor body, which is why the
        /// item delegates are created here on first use rather than in the constructor.
        /// </summary>
        protected override void BindHandlers() {
            base.BindHandlers();
            if(this.Control is TreeViewEx) {
                TreeViewEx tree = (TreeViewEx)this.Control;
                // The expand handler is attached only when LazyReading is on at bind time.
                if(tree.LazyReading) {
                    tree.BeforeExpand += new TreeViewCancelEventHandler(this.tree_BeforeExpand);
                }
            }

            if (this.itemInserted == null) {
                this.itemInserted = new BindedItemEventHandler(this.list_ItemInserted);
            }
            if (this.itemChanged == null) {
                this.itemChanged = new BindedItemEventHandler(this.list_ItemUpdated);
            }
            if (this.itemRemoved == null) {
                this.itemRemoved = new BindedItemEventHandler(this.list_ItemRemoved);
            }

            this.AddPropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.ItemInserted, this.itemInserted);
            this.AddPropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.ItemRemoved, this.itemRemoved);
            this.AddPropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.ItemUpdated, this.itemChanged);
        }

        public override void Break() {
            base.Break();
            if(this.Control is TreeViewEx) {
                TreeViewEx tree = (TreeViewEx)this.Control;
                if(tree.LazyReading) {
                    // A new delegate for the same target and method compares equal, so this
                    // removes the handler added in BindHandlers.
                    tree.BeforeExpand -= new TreeViewCancelEventHandler(this.tree_BeforeExpand);
                }
            }
            this.RemovePropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.ItemInserted, this.itemInserted);
            this.RemovePropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.ItemRemoved, this.itemRemoved);
            this.RemovePropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.ItemUpdated, this.itemChanged);
        }

        /// <summary>
        /// Tests the declared property type, not the runtime value, so a property typed as object
        /// reports false even when it holds a list.
        /// </summary>
        public bool ModelIsList {
            get {
                Type listType = typeof(IList);
                return listType.IsAssignableFrom(this.ModelPropertyDescriptor.PropertyType);
            }
        }

        public new IItemsCollectionFormatter ViewFormatter {
            get {
                return (IItemsCollectionFormatter)base.ViewFormatter;
            }
        }

        protected override PropertyBindingFlags TransferDirection {
            get { return transferDirection; }
        }

        protected IList ModelValueAsList {
            get {
                // A null value yields null; a non-list value throws InvalidCastException.
                return (IList)this.ModelValue;
            }
        }

        protected IEnumerable ModelValueAsEnumerable {
            get {
                object obj = this.ModelValue;
                if (obj == null) {
                    // A null model value is treated as an empty sequence, and a single
                    // non-enumerable value becomes a one-element sequence, for example 7 becomes {
                    // 7 }.
                    return CollectionUtils.EmptyArrayList;
                }
                if (obj is IEnumerable) {
                    return (IEnumerable)obj;
                }
                return new object[] { obj };
            }
        }

        protected override void DoTransferViewToModel(bool forse) {
            IList modelList = this.ModelValueAsList;
            IEnumerable controlValues = this.ControlValueAsEnumerable;
            // The model list is cleared and refilled in control order, with each control value
            // converted by the formatter's Parse. The forse argument is not consulted.
            modelList.Clear();
            foreach (object obj in controlValues) {
                modelList.Add(this.ViewFormatter.Parse(obj));
            }
        }

        protected override void DoTransferModelToView(bool forse) {
            try {
                // EndUpdate in the finally block keeps every BeginUpdate paired even when clearing
                // or inserting throws.
                this.ViewFormatter.BeginUpdate(this.Control, this.ControlValue, true);
                IEnumerable modelValues = this.ModelValueAsEnumerable;
                this.ViewFormatter.Clear();
                foreach (object obj in modelValues) {
                    // Each item is passed -1, the same value BindedItemEventArgs uses when no
                    // index is given.
                    this.ViewFormatter.InsertModelItem(obj, -1);
                }
            } finally {
                this.ViewFormatter.EndUpdate();
            }
        }

        protected IEnumerable ControlValueAsEnumerable {
            get {
                // A failed cast is reported as InvalidMemberTypeException naming the control
                // property and the expected IEnumerable type.
                try {
                    return (IEnumerable)this.ControlValue;
                } catch (InvalidCastException) {
                    throw new InvalidMemberTypeException(this.ControlPropertyDescriptor, typeof(IEnumerable));
                }
            }
        }

		/// <summary>
		/// Like the base handlers, the item handlers do nothing while events are suspended. The
		/// event's index, possibly -1, goes to the formatter unchanged.
		/// </summary>
		private void list_ItemInserted(object sender, BindedItemEventArgs e) {
            if(this.IsEventsSuspended) {
                return;
            }
            try {
                this.ViewFormatter.BeginUpdate(this.Control, this.ControlValue, false);
                this.ViewFormatter.InsertModelItem(e.Item, e.Index);
            } finally {
                this.ViewFormatter.EndUpdate();
            }
        }

        private void list_ItemUpdated(object sender, BindedItemEventArgs e) {
            if (this.IsEventsSuspended) {
                return;
            }
            try {
                this.ViewFormatter.BeginUpdate(this.Control, this.ControlValue, false);
                // Updates and removals identify the item by the object alone; no index is used.
                this.ViewFormatter.UpdateModelItem(e.Item);
            } finally {
                this.ViewFormatter.EndUpdate();
            }
        }

        private void list_ItemRemoved(object sender, BindedItemEventArgs e) {
            if (this.IsEventsSuspended) {
                return;
            }
            try {
                this.ViewFormatter.BeginUpdate(this.Control, this.ControlValue, false);
                this.ViewFormatter.RemoveModelItem(e.Item);
            } finally {
                this.ViewFormatter.EndUpdate();
            }
        }

        /// <summary>
        /// Requires the formatter to be an ObjectToTreeNodeItemFormatter, because the cast throws
        /// otherwise. LazyReading is checked again when the event fires, and unlike the other
        /// handlers this one ignores the suspension flag.
        /// </summary>
        private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            ObjectToTreeNodeItemFormatter formatter = (ObjectToTreeNodeItemFormatter)this.ViewFormatter;
            if(this.Control is TreeViewEx) {
                TreeViewEx tree = (TreeViewEx)this.Control;
                if(tree.LazyReading) {
                    try {
                        formatter.BeginUpdate(this.Control, this.ControlValue, false);
                        formatter.DoPostponedReading(e.Node);
                    } finally {
                        formatter.EndUpdate();
                    }
                }
            }
        }
    }
}
