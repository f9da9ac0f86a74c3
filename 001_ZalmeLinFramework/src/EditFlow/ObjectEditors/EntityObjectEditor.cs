using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits an entity object in place: a copy taken at the start (and at each commit) is what
	/// RollbackChanges copies back and what IsChanged compares with.
	/// </summary>
	public class EntityObjectEditor : IObjectEditor
	{
		private IEntityObject model;
		private IEntityObject original;
		private bool changedExplicit = false;

		public EntityObjectEditor(IEntityObject model)
		{
			this.model = model;
			original = (IEntityObject)model.Clone();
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
			get { return changedExplicit || !model.Equals(original); }
		}

		public bool ChangedExplicit
		{
			get { return changedExplicit; }
			set { changedExplicit = value; }
		}

		public void RollbackChanges()
		{
			original.OperationsProperties.FullCopyTo(model);
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			original = (IEntityObject)model.Clone();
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
			return model.OperationsProperties.GetProperty(propertyName);
		}

		public object BeginEditAll()
		{
			return model;
		}

		public void Dispose()
		{
			model = null;
			original = null;
		}
	}
}
