/*
 * Implements IObjectEditor around a view object passed to the constructor and kept until Dispose.
 * Model hands that object back, and RequireModel adds a null check and a type check before
 * returning it. The editor never tracks edits: IsChanged is always false, commit, rollback and
 * validation do nothing, and ChangedExplicit and both BeginEdit methods always throw
 * NotImplementedException. Dispose drops the model reference, so afterward Model returns null and
 * RequireModel throws NullReferenceException.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Editors for special ContainerControls that used UltraWinGrid for automation binding.
	/// </summary>
	/// <remarks>
	/// Typical lifecycle:
	///		 1. Create model (data source, more properly object owner to container)
	///		 2. Bind container to model
	///		 3. Work (open, edit, close, open, edit, edit, close, edit... in any <u>default</u> GUI sequence) 
	///		 4. Finally:
	///		 	 CommitChanges or RollbackChanges
	///		 5. Dispose container
	///		 6. Dispose model
	/// </remarks>
	public class ViewObjectEditor : IObjectEditor
	{
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="model"></param>
        public ViewObjectEditor(object model)
        {
            // Stored as given, with no null or type check; a null model only shows up later, when
            // RequireModel is called.
            this.model = model;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ViewObjectEditor()
        {
            // Only reached when Dispose was never called, because Dispose suppresses finalization.
            Dispose();
        }

		#region IObjectEditorHost Members

		/// <summary>
		/// Data object. Instance of data model.
		/// </summary>
		private object model;
		
		/// <summary>
		/// Data object. Instance of data model.
		/// </summary>
		public object Model
		{
            get { return model;}
		}

		/// <summary>
		/// Required some data model type. Assert if not assignable to Model.
		/// </summary>
		/// <param name="modelType">Required type for Model</param>
		/// <returns>Non null instance of Model</returns>
		/// <exception cref="NullReferenceException">If model = null</exception>
		/// <exception cref="InvalidCastException">If model can't be cast to this type</exception>
		/// <remarks>Don't use this function directly. For internal need only.</remarks>
		public object RequireModel(Type modelType)
		{
			Object model = Model; 
			if (model == null)
				throw new NullReferenceException("Model is null");
			// IsAssignableFrom accepts the exact runtime type, any base class or any interface it
			// implements. For example, a String model passes for typeof(object) or
			// typeof(IComparable) but fails for typeof(int). A null modelType throws
			// NullReferenceException here.
			if (modelType.IsAssignableFrom(model.GetType()))
				return model;
			// The message names both the requested type and the model's actual runtime type.
			throw new InvalidCastException("Required \""+modelType+"\", but have \""+model.GetType()+"\"");
		}

		/// <summary>
		/// Changed flag read from object. View object is ActiveRecord - changed allways false
		/// </summary>
		public bool IsChanged
		{
			// Constant false whatever happens to the model, so callers never see this editor as
			// needing a save.
			get {return false;}
		}

        /// <summary>
        /// An explicit flag If data object (if it has to be saved), has changed.
        /// </summary>
        public bool ChangedExplicit
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

		
		/// <summary>
		/// Can service be participate in RollBack transaction.
		/// </summary>
		public void RollbackChanges()
		{
			
		}

		/// <summary>
		/// Can service be participate in CommitChanges transaction.
		/// </summary>
		public void CommitChanges()
		{
		}

		/// <summary>
		/// Validate data object.
		/// </summary>
		public void Validate()
		{
		}


		/// <summary>
		/// Begin/confirm transaction for single property editing. Feature not implemented yet.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public System.Object BeginEdit(string propertyName)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Begin/confirm transaction for whole object editing. Feature not implemented yet.
		/// </summary>
		/// <returns></returns>
		public System.Object BeginEditAll()
		{
			throw new NotImplementedException();
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Dropping the reference stops this editor from keeping the view object reachable; the
			// editor never disposes the model itself.
			model = null;
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
