/*
 * Links one property of a UI component to one property of a model object and copies the value in
 * the directions allowed by the subclass's TransferDirection. The constructor resolves both
 * property descriptors through BindingHelper, then subscribes to the control's Validating event
 * and to change events for the control and model properties. Control events push the view value
 * into the model, and model changes push the model value into the view; the subclass performs the
 * actual copy. A single suspension flag, checked by every handler here, silences those automatic
 * transfers, and Break detaches the same delegates that were attached.
 */
using System;
using System.ComponentModel;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding {
    public abstract class AbstractPropertyBinding : IBinding {
        private IComponent control;
        private PropertyDescriptor controlPropertyDescriptor;
        private object model;
        private PropertyDescriptor modelPropertyDescriptor;
        private IViewFormatter viewFormatter;
        /// <summary>
        /// The handlers are kept in fields so that Break removes the same delegates BindHandlers
        /// added.
        /// </summary>
        private CancelEventHandler controlValidating;
        private EventHandler controlMemberChanged;
        private EventHandler modelMemberChanged;
        private bool isEventsSuspended = false;

        protected abstract PropertyBindingFlags TransferDirection { get; }

        protected abstract void DoTransferModelToView(bool forse);

        protected abstract void DoTransferViewToModel(bool forse);

        /// <summary>
        /// Throws BindableMemberNotFoundException from RequirePropertyDescriptor if either property
        /// name is not found among the bindable properties of its object.
        /// </summary>
        public AbstractPropertyBinding(IComponent control, string controlPropertyName, object model, string modelPropertyName, IViewFormatter viewFormatter) {
            this.control = control;
            this.controlPropertyDescriptor = RequirePropertyDescriptor(control, controlPropertyName);
            this.model = model;
            this.modelPropertyDescriptor = RequirePropertyDescriptor(model, modelPropertyName);
            this.viewFormatter = viewFormatter;

            this.controlValidating = new CancelEventHandler(this.control_Validating);
            this.controlMemberChanged = new EventHandler(this.control_MemberChanged);
            this.modelMemberChanged = new EventHandler(this.model_MemberChanged);

            // BindHandlers is virtual, so an override runs here, before the derived constructor
            // body; the three delegate fields must already be set at this point.
            this.BindHandlers();
        }

        public IViewFormatter ViewFormatter {
            get { return viewFormatter; }
        }

        /// <summary>
        /// Looks the name up in the binding information for the object's properties; a missing name
        /// raises an exception instead of returning null, so the descriptor fields are never null
        /// after construction.
        /// </summary>
        private PropertyDescriptor RequirePropertyDescriptor(object obj, string objPropertyName) {
            BindingInformation binding = BindingHelper.GetBindingInformation(obj);
            PropertyDescriptor descriptor = binding.Properties[objPropertyName];
            if (descriptor == null) {
                throw new BindableMemberNotFoundException(objPropertyName, BindingTypes.Property, obj);
            }
            return descriptor;
        }

        protected PropertyDescriptor ControlPropertyDescriptor {
            get { return controlPropertyDescriptor; }
        }

        protected PropertyDescriptor ModelPropertyDescriptor {
            get { return modelPropertyDescriptor; }
        }

        protected object ControlValue {
            get {
                return this.controlPropertyDescriptor.GetValue(this.control);
            }
            set {
                this.controlPropertyDescriptor.SetValue(this.control, value);
            }
        }

        protected object ModelValue {
            get {
                return this.modelPropertyDescriptor.GetValue(this.model);
            }
            set {
                this.modelPropertyDescriptor.SetValue(this.model, value);
            }
        }

        protected object Model {
            get { return model; }
        }

        /// <summary>
        /// If no matching event is found, nothing is subscribed and no error is raised, so a
        /// property without change notification is simply not tracked.
        /// </summary>
        protected void AddPropertyEventHandler(object obj, string objPropertyName, BindedPropertyEventType eventType, Delegate handler) {
            EventDescriptor eventDescriptor = GetEventDescriptor(obj, objPropertyName, eventType);
            if (eventDescriptor != null) {
                eventDescriptor.AddEventHandler(obj, handler);
            }
        }

        protected void RemovePropertyEventHandler(object obj, string objPropertyName, BindedPropertyEventType eventType, Delegate handler) {
            EventDescriptor eventDescriptor = GetEventDescriptor(obj, objPropertyName, eventType);
            if (eventDescriptor != null) {
                eventDescriptor.RemoveEventHandler(obj, handler);
            }
        }

        /// <summary>
        /// Validating ignores the property name and returns that event or null. Changed first tries
        /// the conventional name, for example "Text" becomes "TextChanged", and falls back to
        /// GetPropertyEvents. Any other event type goes straight to GetPropertyEvents.
        /// </summary>
        private EventDescriptor GetEventDescriptor(object obj, string objPropertyName, BindedPropertyEventType eventType) {
            BindingInformation binding = BindingHelper.GetBindingInformation(obj);
            if (eventType == BindedPropertyEventType.Validating) {
                return binding.Events["Validating"];
            }
            if (eventType == BindedPropertyEventType.Changed) {
                string eventName = objPropertyName + "Changed";
                EventDescriptor eventDescriptor = binding.Events[eventName];
                if (eventDescriptor != null) {
                    return eventDescriptor;
                }
            }
            return binding.GetPropertyEvents(objPropertyName, eventType);
        }

        protected virtual void BindHandlers() {
            // The property name is null because GetEventDescriptor does not use it for Validating.
            this.AddPropertyEventHandler(this.Control, null, BindedPropertyEventType.Validating, this.controlValidating);
            this.AddPropertyEventHandler(this.Control, this.ControlPropertyDescriptor.Name, BindedPropertyEventType.Changed, this.controlMemberChanged);
            this.AddPropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.Changed, this.modelMemberChanged);
        }

        #region IBinding Members

        public IComponent Control {
            get {
                return this.control;
            }
        }

        public void TransferModelToView(bool forse) {
            // Returns silently unless the TransfersModelToControl bit is set, so a binding without
            // that direction ignores model changes and explicit calls alike.
            if ((this.TransferDirection & PropertyBindingFlags.TransfersModelToControl) != PropertyBindingFlags.TransfersModelToControl) {
                return;
            }
            this.DoTransferModelToView(forse);
        }

        /// <summary>
        /// Reference equality covers two nulls and the same instance; otherwise Equals decides, so
        /// two separately boxed ints of 5 compare equal.
        /// </summary>
        protected bool IsValuesEquals(object first, object second) {
            return first == second || (first != null && second != null && second.Equals(first));
        }

        public void TransferViewToModel(bool forse) {
            // Same bit test as above, for the control-to-model direction.
            if ((this.TransferDirection & PropertyBindingFlags.TransfersControlToModel) != PropertyBindingFlags.TransfersControlToModel) {
                return;
            }
            this.DoTransferViewToModel(forse);
        }

        private void control_Validating(object sender, CancelEventArgs e) {
            if (this.isEventsSuspended) {
                return;
            }
            // Exceptions from the transfer are not caught here and reach whoever raised
            // Validating.
            this.TransferViewToModel(false);
        }

        private void control_MemberChanged(object sender, EventArgs e) {
            if(this.isEventsSuspended) {
                return;
            }
            try {
                // Only a ValidationException, found through ExceptionUtils.GetOriginalException,
                // is handled; any other exception is rethrown unchanged.
                this.TransferViewToModel(false);
            } catch (Exception exception) {
                // A value the model refuses is shown as the message loop shows it (Mono raises a control's
                // change from a key outside that loop), and the control gets the model's value back.
                if (!(ExceptionUtils.GetOriginalException(exception) is ValidationException)) {
                    throw;
                }
                ExceptionHandler.HandleException(this, exception);
                // Passes true for forse so the control is rewritten with the model's value,
                // replacing the rejected input.
                this.TransferModelToView(true);
            }
        }

        private void model_MemberChanged(object sender, EventArgs e) {
            if (this.isEventsSuspended) {
                return;
            }
            this.TransferModelToView(false);
        }

        /// <summary>
        /// Only detaches handlers; it does not reset values or the suspension flag.
        /// </summary>
        public virtual void Break() {
            this.RemovePropertyEventHandler(this.Control, null, BindedPropertyEventType.Validating, this.controlValidating);
            this.RemovePropertyEventHandler(this.Control, this.ControlPropertyDescriptor.Name, BindedPropertyEventType.Changed, this.controlMemberChanged);
            this.RemovePropertyEventHandler(this.Model, this.ModelPropertyDescriptor.Name, BindedPropertyEventType.Changed, this.modelMemberChanged);			
        }

        public string ModelPropertyName {
            get { return ModelPropertyDescriptor.Name; }
        }

        public string ControlPropertyName {
            get { return ControlPropertyDescriptor.Name; }
        }

        /// <summary>
        /// This is a flag, not a counter: one ResumeEvents call undoes any number of SuspendEvents
        /// calls. Explicit calls to the Transfer methods still run while suspended.
        /// </summary>
        public void SuspendEvents() {
            this.isEventsSuspended = true;
        }

        public void ResumeEvents() {
            this.isEventsSuspended = false;
        }

        public bool IsEventsSuspended {
            get {
                return this.isEventsSuspended;
            }
        }
        #endregion
    }
}
