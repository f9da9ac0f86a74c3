using System;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits an IEntity through its own IEditableObject transaction: BeginEdit at the start,
	/// EndEdit on commit, CancelEdit on rollback.
	/// </summary>
	public class EnitityEditor : IObjectEditor
	{
		private IEntity model;
		private bool changedExplicit = false;

		public EnitityEditor(IEntity model)
		{
			this.model = model;
			model.BeginEdit();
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
			get { return changedExplicit || model.IsChanged; }
		}

		public bool ChangedExplicit
		{
			get { return changedExplicit; }
			set { changedExplicit = value; }
		}

		public void RollbackChanges()
		{
			model.CancelEdit();
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			model.EndEdit();
			changedExplicit = false;
		}

		public void Validate()
		{
			model.Validate();
		}

		public object BeginEdit(string propertyName)
		{
			return model.GetProperty(propertyName);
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
