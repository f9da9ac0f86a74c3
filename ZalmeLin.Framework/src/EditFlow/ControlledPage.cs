/*
 * A page whose model must be an IUiController. Binding links the page's UpdateControls and
 * UpdateModel members to the controller's members of the same names. AfterUpdateControls runs
 * after each Bind and after each UpdateControls, so subclasses can adjust controls once values are
 * in place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Navigation;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow.ControlLayoout;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for EditPage.
	/// </summary>
	public class ControlledPage : Page, IControlledUi, IPage
	{
        private System.ComponentModel.Container components = null;

        public ControlledPage()
		{
		    // This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing)
			{
				if(components != null)
					components.Dispose();
			}
			
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

		string IPage.Name
		{
			get{return this.Name;}
			set{this.Name = value;}
		}

		public IUiController GetController()
		{
			// Null while the page is unbound.
			return (IUiController)this.ModelObject;
		}

		public void SetController(IUiController uiController)
		{
			// A null controller just leaves the page unbound.
			this.Break();
			if( uiController != null)
				Bind(uiController);
		}

		public override void Bind(object model)
		{
			// Checked before base.Bind, so a null model throws ArgumentException here rather than
			// ArgumentNullException.
			if( !(typeof(IUiController).IsInstanceOfType(model)) )
				throw new ArgumentException("Invalid model \"" + model + "\" type passed to EditPage. Model type must implements IPageController interface.");

			base.Bind(model);
            AfterUpdateControls();
		}

		protected override void BindControls()
		{
			if( ModelObject is IUiController)
			{
				// Subclasses that override BindControls call this base first, as
				// ApplicationSettingsEditorPart does.
				this.BindMember(this, "UpdateControls", "UpdateControls");
				this.BindMember(this, "UpdateModel", "UpdateModel");
			}
		}

		public void UpdateControls()
		{
			this.Binding.UpdateControls();
			this.AfterUpdateControls();
		}


		protected virtual void AfterUpdateControls()
		{
		            
		}

		public void UpdateModel()
		{
			this.Binding.UpdateModel();
		}

    }
}
