using System;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits an IEntity in place through its own IEditableObject transaction: BeginEdit at the start,
	/// EndEdit on commit, CancelEdit on rollback. The values of its storable properties at the start
	/// (and at each commit) are what RollbackChanges sets back.
	/// </summary>
	public class EnitityEditor : IObjectEditor
	{
		private IEntity model;
		private bool changedExplicit = false;
		private object[] values;

		public EnitityEditor(IEntity model)
		{
			this.model = model;
			RememberValues();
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

		private void RememberValues()
		{
			values = new object[model.StorablePropertiesNames.Count];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = model.GetProperty((string)model.StorablePropertiesNames[i]);
			}
		}

		public void RollbackChanges()
		{
			for (int i = 0; i < values.Length; i++)
			{
				model.SetProperty((string)model.StorablePropertiesNames[i], values[i]);
			}
			model.CancelEdit();
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			model.EndEdit();
			RememberValues();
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
