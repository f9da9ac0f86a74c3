/*
 * Edits a catalogue through a task whose model is cast to Catalogue. During set-up it registers
 * three group editor tasks as postponed children. When activation of this task finishes, only the
 * product group editor child is required and activated once, so that editor starts along with the
 * catalogue editor.
 */
using System.Windows.Forms;
using System.ComponentModel;

using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.CommonUtils;

using ZalmeLin.ProductManagement.ProductGroupEditor;
using ZalmeLin.ProductManagement.ProductListGroupEditor;
using ZalmeLin.ProductManagement.SettingsGroupEditor;

namespace ZalmeLin.ProductManagement.CatalogueEditor
{
	/// <summary>
	/// Task that edits the catalogue and hosts its group editors.
	/// </summary>
	public class CatalogueEditorTask : Task
	{
		#region Constructors

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adding this task to the container lets the container dispose it together with its other
		/// components.
		/// </summary>
		public CatalogueEditorTask(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		public CatalogueEditorTask()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit dispose, not during finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region Public properties

		/// <summary>
		/// Throws InvalidCastException if the editor's model is not a Catalogue.
		/// </summary>
		public Catalogue Catalogue
		{
			get{ return (Catalogue) ObjectEditor.Model; }
		}

		#endregion


		protected override void ActivationProcessEndedOnThisTask()
		{
			base.ActivationProcessEndedOnThisTask ();
			// Relies on SetUp having registered a ProductGroupEditorTask among the postponed
			// children.
			Children.Require (typeof (ProductGroupEditorTask)). RunActivateOnce (this) ;
		}

		protected override void SetUp()
		{
			base.SetUp();
		
			AddPostponedChildren(new ProductGroupEditorTask(), null);
			AddPostponedChildren(new ProductListGroupEditorTask(), null);
			AddPostponedChildren(new SettingsGroupEditorTask(), null);
		}

	}
}
