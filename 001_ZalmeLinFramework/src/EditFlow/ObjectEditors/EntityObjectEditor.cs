using System;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits an entity object in place: a dump of it taken at the start (and at each commit) is
	/// what RollbackChanges restores and what IsChanged compares a fresh dump with.
	/// </summary>
	public class EntityObjectEditor : IObjectEditor
	{
		private IEntityObject model;
		private IEntityObjectDump dump;
		private bool changedExplicit = false;

		public EntityObjectEditor(IEntityObject model)
		{
			this.model = model;
			dump = EntityDumpHelper.DumpObject(model);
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
			get { return changedExplicit || !dump.Equals(EntityDumpHelper.DumpObject(model)); }
		}

		public bool ChangedExplicit
		{
			get { return changedExplicit; }
			set { changedExplicit = value; }
		}

		public void RollbackChanges()
		{
			EntityDumpHelper.RevertFromDumpObject(model, dump);
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			dump = EntityDumpHelper.DumpObject(model);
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
			dump = null;
		}
	}
}
