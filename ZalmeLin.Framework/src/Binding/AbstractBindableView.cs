/*
 * Links a user control's child controls to one model object through a ViewBinding. Bind rejects
 * null, skips binding in the designer, drops any earlier binding, stores the model and then calls
 * the subclass's BindControls. Every BindMember, BindProperty, BindListProperty and BindEvent call
 * made there registers a link against that stored model. Break undoes this in reverse: it breaks
 * the ViewBinding, lets the subclass clean up in UnBindControls, then clears the model. A view
 * counts as bound exactly while it holds a model.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
 
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.Framework.Binding
{
    /// <summary>
    /// Summary description for AbstractBindableView.
    /// </summary>
    public class AbstractBindableView : UserControl
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The bound model; null means unbound. Every Bind* helper reads it, so it must be set
        /// before BindControls runs.
        /// </summary>
        private object modelObject;
        private ViewBinding binding;
        
        public AbstractBindableView()
        {
            // Created once here and kept for the view's whole lifetime; Bind and Break reuse it
            // rather than replacing it.
            binding = new ViewBinding();

            // Shared formatter for every BindProperty overload that is not given a formatter of
            // its own.
            defaultViewFormatter = new PropertyTypeBridge.DefaultViewFormatter();
            
            components = null;
            InitializeComponent();

            WinUtils.EnableAllUserCotrolsDoubleBuffer(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Breaks the binding's links before child components are disposed; this call runs
            // whatever the disposing flag is.
            this.Binding.Break();
            if( disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);            
        }


        void InitializeComponent()
        {
            this.Name = "AbstractBindableView";
        }

        public virtual void Bind(object model)
        {
            if( model == null)
                throw new ArgumentNullException("model", "In \"" + this + "\"");
            
            // The null check comes first, so a null model throws even in the designer.
            if( ZalmeLin.Framework.CommonUtils.WinUtils.IsDesignMode(this))
                return;

            // Rebinding first tears down the old links, so a view never holds links to two models
            // at once.
            this.Break();
            // Stored before BindControls because all Bind* helpers take the model from
            // ModelObject.
            this.modelObject = model;

            this.BindControls();
        }

        public void Break()
        {
            // Break on an unbound view does nothing, so repeated calls have no further effect.
            if( this.IsBinded)
            {
                this.binding.Break();
                // UnBindControls runs while ModelObject still returns the old model, so an
                // override can still reach it.
                this.UnBindControls();
                this.modelObject = null;
            }
        }

        /// <summary>
        /// Must be overrided in child class.
        /// </summary>
        protected virtual void BindControls()
        {
            // A concrete view has to override this; otherwise Bind throws here, after the model
            // has already been stored.
            throw new NotImplementedException("Dear Developer. This function must be overrided in child \"" + this + "\" class.");
        }

        /// <summary>
        /// Override if used
        /// </summary>
        protected virtual void UnBindControls()
        {
        }

        protected void BindMember(IComponent control, string  memberName)
        {
            // Uses one name for both sides; for example, BindMember(box, "Text") links box.Text to
            // the model's Text member.
            this.BindMember(control, memberName, memberName);
        }


        protected void BindMember(IComponent control, string  controlMemberName, string modelMemberName)
        {
            Binding.AddMember(control, controlMemberName, this.ModelObject, modelMemberName);
        }


        protected void BindProperty(IComponent control, string controlMemberName, string modelMemberName, IControlRender render)
        {
            // Wraps the render in an ObjectToObjectFormatter and copies only from model to
            // control.
            this.BindProperty(control, controlMemberName, modelMemberName,
              new ObjectToObjectFormatter(render), PropertyBindingFlags.TransfersModelToControl);
        }
        
        protected void BindReadonly(IComponent control, string controlMemberName, string modelMemberName)
        {
            // Same one-way direction as the render overload, but through the default formatter.
            this.BindProperty(control, controlMemberName, modelMemberName, PropertyBindingFlags.TransfersModelToControl);
        }

        protected void BindProperty(IComponent control, string propertyName, PropertyBindingFlags propertyBindingFlags)
        {
           this.BindProperty(control, propertyName, propertyName, propertyBindingFlags);
        }

        protected void BindProperty(IComponent control, string controlPropertyName, string modelPropertyName, PropertyBindingFlags propertyBindingFlags)
		{
            this.BindProperty(control, controlPropertyName, modelPropertyName, this.defaultViewFormatter, propertyBindingFlags);
		}

        protected void BindProperty(IComponent control, string controlPropertyName, string modelPropertyName,  IViewFormatter viewFormatter)
        {
            this.BindProperty(control, controlPropertyName, modelPropertyName, viewFormatter, PropertyBindingFlags.Auto);
        }

        protected void BindProperty(IComponent control, string controlPropertyName, string modelPropertyName, IViewFormatter viewFormatter, PropertyBindingFlags propertyBindingFlags)
        {
            Binding.AddProperty(control, controlPropertyName, this.ModelObject, modelPropertyName, viewFormatter, propertyBindingFlags);
        }

        protected void BindListProperty(IComponent control, string controlPropertyName, string modelPropertyName, IItemsCollectionFormatter viewFormatter, PropertyBindingFlags propertyBindingFlags)
        {
            Binding.AddListProperty(control, controlPropertyName, this.ModelObject, modelPropertyName, viewFormatter, propertyBindingFlags);
        }

        protected void BindListProperty(IComponent control, string controlPropertyName, string modelPropertyName, IItemsCollectionFormatter viewFormatter)
        {
            BindListProperty(control, controlPropertyName, modelPropertyName, viewFormatter, PropertyBindingFlags.Auto);
        }


        protected void BindEvent(IComponent control, string  controlMemberName, string modelMemberName, System.Type eventConvertorType)
         {
            Binding.BindEvent(control, controlMemberName, this.ModelObject, modelMemberName, eventConvertorType);
        }
		
        protected void BindEvent(IComponent control, string  controlMemberName, string modelMemberName)
		{
			// When no converter type is given, AnythingToNoArgs is used.
			BindEvent(control, controlMemberName, modelMemberName, typeof(AnythingToNoArgs));
		}

        protected object ModelObject
        {
            get{return modelObject;}
        }

        public ViewBinding Binding
        {
            get{return this.binding;}
        }

        public bool IsBinded
        {
            // Derived from the model, so Bind makes it true and Break makes it false.
            get{return ModelObject != null;}
        }

        private IViewFormatter defaultViewFormatter;


	}
}
