using System;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits any other object in place. It keeps no copy: the object counts as changed only when
	/// the task says so (ChangedExplicit), and commit and rollback just clear that flag. Single
	/// properties are reached by reflection.
	/// </summary>
	public class ReflectionObjectEditor : IObjectEditor
	{
		private object model;
		private bool changedExplicit = false;

		public ReflectionObjectEditor(object model)
		{
			this.model = model;
		}

		public object Model
		{
			get { return model; }
		}

		public object RequireModel(Type modelType)
		{
			if (model == null)
			{
				throw new NullReferenceException("Model is null");
			}
			if (modelType.IsAssignableFrom(model.GetType()))
			{
				return model;
			}
			throw new InvalidCastException("Required \"" + modelType + "\", but have \"" + model.GetType() + "\"");
		}

		public bool IsChanged
		{
			get { return changedExplicit; }
		}

		public bool ChangedExplicit
		{
			get { return changedExplicit; }
			set { changedExplicit = value; }
		}

		public void RollbackChanges()
		{
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			changedExplicit = false;
		}

		public void Validate()
		{
			if (model is IValidatableObject)
			{
				((IValidatableObject)model).Validate();
			}
		}

		public object BeginEdit(string propertyName)
		{
			return model.GetType().GetProperty(propertyName).GetValue(model, null);
		}

		public object BeginEditAll()
		{
			return model;
		}

		public void Dispose()
		{
			model = null;
		}
	}
}
