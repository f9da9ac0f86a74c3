using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow{
	public interface IObjectEditor : IDisposable{
		object RequireModel(Type modelType);
		object Model{get;}

		bool IsChanged{get;}
		bool ChangedExplicit{get; set;}

		void RollbackChanges();
		void CommitChanges();
		void Validate();

		/// <summary>
		/// Starts editing of one property of model and returns
		/// editor property object.
		/// Editor associated property object can be bounded to user interface.
		/// All changes will be saved to model automatically.
		/// </summary>
		/// <param name="propertyName">A name of original object property.</param>
		/// <returns>Editor's property associated with specified original propery.</returns>
		object BeginEdit(string propertyName);

		/// <summary>
		/// This method starts editing of whole model object and returns
		/// editor model object that has the same interface as original model.
		/// Editor model object can be bounded to user interface.
		/// All changes will be saved to model automatically.
		/// </summary>
		/// <returns>Editor model object.</returns>
		object BeginEditAll();
	}
}
