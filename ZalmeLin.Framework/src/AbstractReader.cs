using System;
using System.Data;
using System.Xml.Schema;

namespace ZalmeLin.Framework
	{
	/// <summary>
	/// Base Abstract Class for all DataReadWriteClasses
	/// </summary>
	public abstract class AbstractReader:IReader, IDisposable
		{
		#region Fields
		protected Object [] param=null;
		private bool isTemporaryStorage=false;
		#endregion
		#region Public Methods
		/// <summary>
		/// When is called reads data to IEntity target
		/// </summary>
		/// <param name="target"></param>
		public virtual void ReadData (IEntity target)
			{
			throw new PlannedException(string.Format("Method ReadData in <{0}> not yet implemented.", GetType().Name));
			}
        /// <summary>
        /// Frees the memory.
        /// </summary>
        /// <remarks>It works as a destructor if the class is inherited but as a
        /// normal method if it was called via Dispose().</remarks>
        ~AbstractReader()
		{
		Dispose();
		}

		protected bool ShouldBeWritten(IEntity entity, string name, object value)
			{
			if (value==null)
				return false;
			if (entity.GetDefaultValue(name)==null)
				return true;
			if (entity.CompositeStorablePropertyNames.Contains(name))
				return true;
			return !value.Equals(entity.GetDefaultValue(name));
			}
		/// <summary>
		/// When called writes data from IEntity source
		/// </summary>
		/// <param name="source"></param>
		public virtual void WriteData(IEntity source)
			{
			throw new PlannedException(string.Format("Method WriteData in <{0}> not yet implemented.", GetType().Name));
			}

		/// <summary>
		/// Make optimize for garbage collect.
		/// </summary>
		public virtual void Dispose() 
			{
			GC.SuppressFinalize(this);
			}

		/// <summary>
		/// Sets parameters for DataReadWriteClass
		/// </summary>
		/// <remarks>Not implemented in IReader</remarks>
		public void SetParameters(Object[] parameters)
			{
			param=parameters;
			}
		#region GetEmptyDataTable
		public virtual void GetEmptyDataTable(ref DataTable dt, IEntity entity)
			{
			throw new NotYetImplementedException("XmlReader.GetEmptyDataTable.");
			}
		#endregion
		protected static string GetColumnName(string propertyName)
			{
			return propertyName;
			}
		public virtual void ReadData(System.Data.DataRow source, IEntity target)
			{
			if (source==null)
				return;
			foreach (string	name in target.SimpleStorablePropertyNames)
				{
				System.Reflection.PropertyInfo pr;
				object def;
				target.FindPropertyOrThrow(name, out pr, out def);
				string columnName=GetColumnName(name);
				object v=source[columnName]!=System.DBNull.Value?source[columnName]:null;
				target.SetProperty(name, v!=null?ConvertValueToProperty(pr,v):target.GetDefaultValue(name));
				}
			}
		

		public virtual void WriteData(System.Data.DataRow target, IEntity source)
			{
			target.BeginEdit();
			try
                {
					//Methods for transfer data to row
					foreach (string	name in source.SimpleStorablePropertyNames)
						{
						object v=source.GetProperty(name), def;
						System.Reflection.PropertyInfo pr;
						source.FindPropertyOrThrow(name, out pr, out def);

					string columnName=GetColumnName(name);
					target[columnName]=ConvertPropertyToValue(pr, v);
					}
					if (typeof(AbstractEntity).IsAssignableFrom(source.GetType()))
					{
					// Methods for transfer extra data to row methods and so on.
					System.Reflection.PropertyInfo[] columns= ((AbstractEntity)source).GetExtraDataColumns();
					foreach (System.Reflection.PropertyInfo col in columns)
						{
						object v=source.GetProperty(col.Name);
						string columnName=GetColumnName(col.Name);
						target[columnName]=ConvertPropertyToValue(col, v);
						}
					}
				}
            finally
                {
                target.EndEdit();
                }
           
			}

		#endregion
		#region Protected Methods
		protected static object ConvertPropertyToValue(System.Reflection.PropertyInfo property, object value)
			{
			return value;
			}

		protected static object ConvertValueToProperty(System.Reflection.PropertyInfo property, object value)
			{
			return value;
			}
		#endregion
		#region Properties
		/// <summary>
		/// Indicates if the Reader is just used to Store Data for a short period of time or 
		/// for a long term.
		/// </summary>
		public bool IsTemporaryStorage
			{
			get {return isTemporaryStorage;}
			set 
				{
				isTemporaryStorage = value;
				AfterIsTemporaryStorageChanged();
				}
			}

		protected virtual void AfterIsTemporaryStorageChanged()
			{
			}
		#endregion
		}
	}
