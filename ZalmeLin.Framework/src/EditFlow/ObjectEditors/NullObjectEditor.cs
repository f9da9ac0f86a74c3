/*
 * Implements IObjectEditor for a container with no bound data. Model is always null, and the only
 * state is a changed flag that callers set through ChangedExplicit and read back through
 * IsChanged. Commit, rollback and validation do nothing, while RequireModel and both BeginEdit
 * methods always throw NotImplementedException. Dispose holds no resources and only stops the
 * finalizer, which itself just calls Dispose.
 */
using System;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Editor as dummy. Always return null as Model. Use it for containers without data binding.
	/// </summary>
	public class NullObjectEditor: IObjectEditor
	{
        /// <summary>
        /// Destructor.
        /// </summary>
        ~NullObjectEditor()
        {
            // Runs only if Dispose was never called, since Dispose suppresses finalization; it
            // releases nothing.
            Dispose();
        }

        #region IObjectEditorHost Members


        /// <summary>
		/// Data object. Instance of data model.
		/// </summary>
		public object Model
		{
			get {return null;}
		}

		/// <summary>
		/// Required some data model type. Always throws because in this case there is no model.
		/// </summary>
		/// <param name="modelType">Required type for Model</param>
		/// <returns>Never returns</returns>
		/// <exception cref="NotImplementedException">Always</exception>
		/// <remarks>Don't use this function directly. For internal need only.</remarks>
		public object RequireModel(Type modelType)
		{
			// Throws for every type, even typeof(object), because there is no model to check or
			// return.
			throw new NotImplementedException();
		}

        /// <summary>
        /// Changed flag read from object. Need just for choose which version of ObjectEditor will be use for db  operations. 
        /// </summary>
        public bool IsChanged
        {
            // With no model to inspect, this reports exactly what was last assigned to
            // ChangedExplicit, so a new editor reports false until a caller sets it.
            get { return ChangedExplicit; }
        }

        private bool changedExplicit = false;
        /// <summary>
        /// An explicit flag If data object (if it has to be saved), has changed.
        /// </summary>
        public bool ChangedExplicit
        {
            get { return changedExplicit; }
            set { changedExplicit = value; }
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
			// There is nothing to release; this only takes the instance off the finalization queue
			// so the finalizer does not run.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
