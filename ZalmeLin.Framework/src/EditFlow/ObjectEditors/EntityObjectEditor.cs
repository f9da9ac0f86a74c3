using System;
using System.Collections;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits an entity object in place: a dump of it taken at the start (and at each commit) is
	/// what RollbackChanges restores (keeping the items of the model's lists that it leaves unchanged) and what
	/// IsChanged compares a fresh dump with. An entity property begun
	/// with BeginEdit that the model's dump leaves out (not stored with it) gets a dump of its own the same way.
	/// </summary>
	public class EntityObjectEditor : IObjectEditor
	{
		private IEntityObject model;
		private IEntityObjectDump dump;
		private bool changedExplicit = false;
		private ArrayList editedProperties = new ArrayList();
		private ArrayList propertyDumps = new ArrayList();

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
			get
			{
				for (int i = 0; i < editedProperties.Count; i++)
				{
					if (!propertyDumps[i].Equals(EntityDumpHelper.DumpObject((IEntityObject)editedProperties[i])))
					{
						return true;
					}
				}
				return changedExplicit || !dump.Equals(EntityDumpHelper.DumpObject(model));
			}
		}

		public bool ChangedExplicit
		{
			get { return changedExplicit; }
			set { changedExplicit = value; }
		}

		public void RollbackChanges()
		{
			// The revert fills the model's own lists (a page's subpages) with copies: a list it leaves as it was
			// gets back the objects it held, which the program and their own editors go on using.
			ArrayList lists = new ArrayList();
			foreach (string name in model.OperationsProperties.ComplexPropertyNames)
			{
				ListEntityObject list = model.OperationsProperties.GetProperty(name) as ListEntityObject;
				if (list != null && model.OperationsProperties.IsReadOnly(name) && model.OperationsProperties.IsStorable(name))
				{
					lists.Add(new object[] { list, EntityDumpHelper.DumpObject(list), new ArrayList(list.CollectionContent) });
				}
			}
			EntityDumpHelper.RevertFromDumpObject(model, dump);
			foreach (object[] held in lists)
			{
				if (held[1].Equals(EntityDumpHelper.DumpObject((IEntityObject)held[0])))
				{
					((ListEntityObject)held[0]).CollectionContent = (ICollection)held[2];
				}
			}
			for (int i = 0; i < editedProperties.Count; i++)
			{
				EntityDumpHelper.RevertFromDumpObject((IEntityObject)editedProperties[i], (IEntityObjectDump)propertyDumps[i]);
			}
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			dump = EntityDumpHelper.DumpObject(model);
			for (int i = 0; i < editedProperties.Count; i++)
			{
				propertyDumps[i] = EntityDumpHelper.DumpObject((IEntityObject)editedProperties[i]);
			}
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
			object property = model.OperationsProperties.GetProperty(propertyName);
			if (property is IEntityObject && !EntityDescriptorManager.GetEntityDescriptor(model.GetType()).IsStorable(propertyName))
			{
				editedProperties.Add(property);
				propertyDumps.Add(EntityDumpHelper.DumpObject((IEntityObject)property));
			}
			return property;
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
