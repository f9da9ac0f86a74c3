/*
 * Base controller that keeps a page's controls and its data model in step by raising
 * UpdateControls and UpdateModel. Derived controllers call ForseModelToPage or ForsePageToModel,
 * which go through the virtual On methods so that overrides still apply. QueryLeavePage copies the
 * page into the model before the page is left.
 */
using System;
using System.ComponentModel;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for UiController.
	/// </summary>
	public class UiController : IUiController, IComponent, IDisposable
	{
		public event EventHandler Disposed;
		
		public event EventHandler UpdateControls;
		
		public event EventHandler UpdateModel;


		#region Disposing/destructor

		public void Dispose() 
		{
			// Notify all subsribers.
			if (Disposed != null)
				Disposed(this, EventArgs.Empty);
			// Clearing the handlers means subscribers hear Disposed once; a later Dispose call
			// raises nothing.
			Disposed = null;
			GC.SuppressFinalize(this);
		}

		~UiController() { Dispose(); }
		#endregion


		protected virtual void OnUpdateControls(EventArgs e)
		{
			if (UpdateControls != null)
				UpdateControls(this, e);
		}


		protected virtual void OnUpdateModel(EventArgs e)
		{
			if (UpdateModel != null)
				UpdateModel(this, e);
		}


		#region Position to assist overriding.

		/// <summary>
		/// We needed to update model by resons of another way. We can invoke that
		/// functions in ths place.
		/// </summary>
		protected void ForsePageToModel()
		{
			OnUpdateModel(EventArgs.Empty);
		}


		/// <summary>
		/// Using for set Controls by Model.
		/// </summary>
		protected void ForseModelToPage()
		{
			OnUpdateControls(EventArgs.Empty);
		}
		#endregion


		#region Constroctory for control and destructor
		public UiController()
		{}
		#endregion


		#region IUiPageController Members
		/// <summary>
		/// Page Control must query before destroying.
		/// When you override this function you should call base.Query..(), for
		/// update model.
		/// </summary>
		public virtual void QueryLeavePage(CancelEventArgs e)
		{
			// Leaves e.Cancel untouched, so the base never blocks leaving the page; overrides can
			// set it after calling the base method.
			ForsePageToModel();
		}
		#endregion

		#region IComponent Members

		public System.ComponentModel.ISite Site
		{
			get
			{
				return this.site;
			}
			set
			{
				site = value;
			}
		}

		private System.ComponentModel.ISite site;
		#endregion
	}
}
