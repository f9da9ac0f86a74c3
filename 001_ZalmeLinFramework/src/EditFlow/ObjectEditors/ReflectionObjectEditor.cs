using System;
using System.Collections;
using System.Reflection;

namespace ZalmeLin.Framework.EditFlow.ObjectEditors
{
	/// <summary>
	/// Edits any object in place: the values of its public read-write properties taken at the
	/// start (and at each commit) are what RollbackChanges writes back and what IsChanged
	/// compares with.
	/// </summary>
	public class ReflectionObjectEditor : IObjectEditor
	{
		private object model;
		private Hashtable originalValues;
		private bool changedExplicit = false;

		public ReflectionObjectEditor(object model)
		{
			this.model = model;
			originalValues = ReadValues();
		}

		private Hashtable ReadValues()
		{
			Hashtable values = new Hashtable();
			foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
				{
					values[property] = property.GetValue(model, null);
				}
			}
			return values;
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
				if (changedExplicit)
				{
					return true;
				}
				foreach (DictionaryEntry entry in originalValues)
				{
					if (!Equals(entry.Value, ((PropertyInfo)entry.Key).GetValue(model, null)))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool ChangedExplicit
		{
			get { return changedExplicit; }
			set { changedExplicit = value; }
		}

		public void RollbackChanges()
		{
			foreach (DictionaryEntry entry in originalValues)
			{
				PropertyInfo property = (PropertyInfo)entry.Key;
				if (!Equals(entry.Value, property.GetValue(model, null)))
				{
					property.SetValue(model, entry.Value, null);
				}
			}
			changedExplicit = false;
		}

		public void CommitChanges()
		{
			originalValues = ReadValues();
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
			originalValues = null;
		}
	}
}
