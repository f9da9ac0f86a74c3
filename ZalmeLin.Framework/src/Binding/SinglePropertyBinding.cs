/*
 * Keeps one control property and one model property in step through an IViewFormatter. Values
 * going to the control pass through Format, and values coming back pass through Parse. Each is
 * then coerced to the type of the property it is written to. A single lastTransferedModelValue,
 * updated by both directions, lets later transfers skip values that have not changed. The
 * constructor settles the transfer direction and then pushes the model value into the control
 * once.
 */
using System;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;


namespace ZalmeLin.Framework.Binding
{
    public class SinglePropertyBinding : AbstractPropertyBinding
    {
        private bool ensureControlValueIsFresh;
        
        public SinglePropertyBinding(
            System.ComponentModel.IComponent control, string controlPropertyName,
            object model, string modelPropertyName,
            IViewFormatter viewFormatter,
            PropertyBindingFlags propertyBindingFlags
            ):base (control, controlPropertyName, model, modelPropertyName, viewFormatter)
        {
            // Keeps every bit of the given flags. The direction bits are added to below only when
            // none were set.
            this.transferDirection = propertyBindingFlags;
            
            // True unless the DontEnsureControlValueIsFresh bit is present.
            this.ensureControlValueIsFresh = ((propertyBindingFlags & PropertyBindingFlags.DontEnsureControlValueIsFresh) != PropertyBindingFlags.DontEnsureControlValueIsFresh);

            // With no direction bit set, directions are inferred from writability. Example: a
            // read-only model and a writable control gives only TransfersModelToControl.
            if ((propertyBindingFlags & (PropertyBindingFlags.TransfersControlToModel | PropertyBindingFlags.TransfersModelToControl)) == 0)
            {
                if (!ModelPropertyDescriptor.IsReadOnly)
                    transferDirection |= PropertyBindingFlags.TransfersControlToModel;
                if (!ControlPropertyDescriptor.IsReadOnly)
                    transferDirection |= PropertyBindingFlags.TransfersModelToControl;
            }
            LogDebug("ensureControlValueIsFresh {0}, transferDirection {1}", ensureControlValueIsFresh, transferDirection);

            // Not forced, but the first-transfer branch forces it, so the control is always
            // written here.
            TransferModelToView (false);
        }
        
        /// <summary>
        /// Prefixes every message with the control, the control property name, the model's type and
        /// the model property name. The string is built before Logger.Debug is called.
        /// </summary>
        private void LogDebug(string message, params object [] param)
        {
            string messageToLog = String.Format("Single property, Control {0}.{1}, Model {2}.{3}: {4}", 
                Control, 
                ControlPropertyDescriptor.Name, 
                Model.GetType(),
                ModelPropertyName,
                string.Format(message, param)
                );
            Logger.Debug(messageToLog);
        }
        private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(SinglePropertyBinding));

        private bool firstTransferModelToView = true;
        /// <summary>
        /// The model-side value last written in either direction. Both transfer methods compare
        /// against it.
        /// </summary>
        private object lastTransferedModelValue = null;

        protected override PropertyBindingFlags TransferDirection
        {
            get { return this.transferDirection; }
        }

        protected override void DoTransferModelToView(bool forse)
        {
            object modelValue =  ModelValue;
            if (!forse)
            {
                // The first transfer always writes, whatever the control holds.
                if (firstTransferModelToView)
                {
                    firstTransferedModelValue = modelValue;
                    forse = true;
                    firstTransferModelToView = false;
                }
                else
                {
                    // Replaces the remembered value with the control's current parsed value.
                    // Example: the last transfer was 5, the user typed 7, and the model is still
                    // 5. With this check 5 differs from 7, so the control is rewritten to 5.
                    // Without it the transfer is skipped.
                    if (ensureControlValueIsFresh)
                    {
						lastTransferedModelValue = ViewFormatter.Parse(ControlValue);
						LogDebug("EnsureControlValueIsFresh current control value is {0}", lastTransferedModelValue);
                    }
                    forse = !IsValuesEquals(modelValue, lastTransferedModelValue);
                }
            }
            
            if (forse)
                DoTransferModelToView(modelValue);
        }

        private object firstTransferedModelValue = null;
        private PropertyBindingFlags transferDirection = PropertyBindingFlags.Auto;

        /// <summary>
        /// The model value is remembered before the control is assigned. A view-to-model transfer
        /// that runs during the assignment therefore compares against the new value.
        /// </summary>
        private void DoTransferModelToView(object modelValue)
        {
			LogDebug("TransferModelToView modelValue {0}", modelValue);
			object controlValue = ViewFormatter.Format(modelValue);
			controlValue = ReflectionUtils.EnsurePropertyValueType (ControlPropertyDescriptor, controlValue);
			lastTransferedModelValue = modelValue;
			LogDebug("TransferModelToView new Control Value {0}", controlValue);
			ControlValue = controlValue;
		}

        protected override void DoTransferViewToModel(bool forse)
        {
            object controlValue = ViewFormatter.Parse(ControlValue);
            // Unless forced, a parsed control value equal to the last transferred one leaves the
            // model untouched.
            if (!forse && IsValuesEquals(controlValue, lastTransferedModelValue))
                return;

            // The coerced value, not the raw parsed one, is what gets remembered and written to
            // the model.
            controlValue = ReflectionUtils.EnsurePropertyValueType (ModelPropertyDescriptor, controlValue);
            this.lastTransferedModelValue = controlValue;
            ModelValue = controlValue;
        }
    }
}
