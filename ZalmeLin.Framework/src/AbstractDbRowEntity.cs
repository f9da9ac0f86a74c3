/*
 * Represents one database row that can belong to a parent AbstractDbObjectEntity. It builds a
 * select filtered by its primary key, fills sequence and forced-order values from the database,
 * and compares itself to other rows by key values. InitDefaultValues clears the entity before
 * asking Sequence and ForsedListOrder for next values. CreateCopy clones the row, calls Insert,
 * copies the values that are not sequence keys, and copies each child collection through that
 * collection's own CreateCopy. Equals and GetHashCode both read the primary key names when there
 * are any, and all storable property names otherwise.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;
using System.Reflection;
using ZalmeLin.Framework.Syncronization;

namespace ZalmeLin.Framework
	{
	/// <summary>
	/// Summary description for AbstractDbRowEntity.
	/// </summary>
	public abstract class AbstractDbRowEntity:AbstractDbEntity
		{
		//matches to the values of the parent ObjectEntity
		private AbstractDbObjectEntity parent;

		public abstract void Insert();

		public AbstractDbRowEntity()
			{
			}

		#region Parent
		[StorageAttributeState(StorageState.NotStorable)]
		public AbstractDbObjectEntity Parent
			{
			get {return parent;}
			set {parent=value;}
			}
		#endregion

		#region Query
		protected override string GetDefaultSelectQuery()
			{
			string sSelect=ObjectUtils.ComposeWithSeparator(SimpleStorablePropertyNames, ", ");
			string sSql=string.Format("select {0} from [{1}]", sSelect, DbObject),where="";
			IList pks=GetPkNames();
			// Each key name in the list is rewritten in place into a placeholder comparison,
			// quoted only for string properties. For example, a string Code and a numeric Id
			// become Code=':PK__Code' and Id=:PK__Id, and after joining and the comma replacement
			// the where text is "Code=':PK__Code' and Id=:PK__Id".
			for(int i= 0; i<pks.Count;i++)
				{
				PropertyInfo pr;
				object v;
				// The property is looked up here only to read its type for the quoting choice.
				FindPropertyOrThrow((string)pks[i], out pr, out v);
				if (pr.PropertyType.Equals(typeof(string)))
					pks[i]=pks[i]+"=':PK__"+pks[i]+"'"; else pks[i]=pks[i]+"=:PK__"+pks[i];
				}
			where =ObjectUtils.ComposeWithSeparator(pks, ",");
			where =where.Replace(","," and "); 
			// With no primary key the where text stays empty, so the query selects the whole
			// object.
			if (ObjectUtils.NotEmpty(where))sSql+=string.Format(" where {0}", where) ;
			sSql=FixOrderWithWhereSelectBug(sSql);
			return sSql;
			}

		#endregion Query

		#region InitDefaullValues
		protected void InitDefaultValues(IConnection connection)
			{
			// Clear runs first so that no earlier values survive beside the new sequence and order
			// values.
			Clear();
			Sequence sq=new Sequence(connection);
			foreach (string name in StorablePropertiesNames)
				{
				if (IsSequence(name))
					SetProperty(name, sq.GetNextValue(DbObject, name));
				}
			if (IsForsedOrdered)
				{
				ForsedListOrder order=new ForsedListOrder(connection, DbObject, ForsedOrderColumnName);
				SetProperty(ForsedOrderColumnName, order.GetNextValue());
				}
			}
		/// <summary>
		/// By default a property counts as a sequence only when its name is "id" in any letter case
		/// and it is also listed among the primary key names.
		/// </summary>
		protected virtual bool IsSequence(string propertyName)
			{
			IList pkNames=GetPkNames();
			return (propertyName.ToLower().Equals("id")) && (pkNames.IndexOf(propertyName)!=-1);
			}
		#endregion

		#region Abstracts

		#region Mandatory
		protected override bool IsMandatory(string name)
			{
			// The forced-order column is compared without regard to case. When no ordering is
			// defined its name is "", so that test matches only an empty name.
			return (GetPkNames().Contains(name) || (ForsedOrderColumnName.ToLower()==name.ToLower()) || base.IsMandatory(name));
			}
		#endregion

		#endregion

		#region Status

        /// <summary>
        /// Only rows in another state become Updated, so a New row still waits for insert and a
        /// Deleted row stays deleted.
        /// </summary>
        public void Update()
        	{if (status!=EntityStatus.Deleted && status!=EntityStatus.New)status=EntityStatus.Updated;}
        #endregion

        #region IsOrd
        public bool IsForsedOrdered
			{
			// GetForsedOrderColumnName returns "" by default, so a row is unordered unless a
			// subclass overrides it.
			get {return ObjectUtils.NotEmpty(ForsedOrderColumnName);}
			}
		public string ForsedOrderColumnName
			{
			get 
				{
				return GetForsedOrderColumnName();
				}
			}
		protected virtual string GetForsedOrderColumnName()
			{return "";}

		#endregion

		#region Equals
		public override bool Equals(object obj)
			{
			if (obj==null)return false;
			// Only the exact same runtime type can be equal; a subclass instance never equals a
			// base-class instance.
			if (obj.GetType()!=GetType()) return false;
			return DoEqualsForSameType(obj);
			}

		private bool DoEqualsForSameType(object obj)
			{
			AbstractDbRowEntity ent=(AbstractDbRowEntity)obj;
			IList compareIn=ent.GetPkNames().Count>0?ent.GetPkNames():ent.StorablePropertiesNames;
			foreach(string prop in compareIn)
				{
				object a=GetProperty(prop),
					b=ent.GetProperty(prop);
				// This is a reference comparison: the same object or two nulls pass at once, a
				// single null fails, and any other pair goes to IsPropertyEqual.
				if (a!=b)
					{
					if (a==null || b==null)return false;
					if (!IsPropertyEqual(a,b)) return false;
					}
				}
			return true;
			}

		public override int GetHashCode()
			{
			IList pkNames=GetPkNames().Count>0?GetPkNames():StorablePropertiesNames;
			if (pkNames==null)
				return base.GetHashCode();
			int intResult=0;
			foreach(string pkName in pkNames)
				{
				object a=GetProperty(pkName);
				// Values are summed and a null adds 0. For example, key values 3 and null give
				// 3.GetHashCode() + 0.
				intResult+=a!=null?a.GetHashCode():0;
				}
			return intResult;
			}

		#endregion

		#region - Datovy načítaní a zápis -
		protected void UpdateChildCollection(string childPropertyName, IEnumerable newValues, IConnection connection, bool generatePrimaryKey)
			{
			AbstractDbObjectEntity newCol=(AbstractDbObjectEntity)GetProperty(childPropertyName);
			// Existing children are only marked deleted, not removed, so they stay in the
			// collection beside the added ones.
			foreach (AbstractDbRowEntity el in newCol)
				el.Delete();

			AbstractDbRowEntity newEl;
			foreach (AbstractDbRowEntity m in newValues)
				{
				newEl=(AbstractDbRowEntity)ReflectionUtils.CreateObject(m.GetType());
				if (generatePrimaryKey)
					{
					// Insert runs before the copy, and CopyToWoSequences then leaves the sequence
					// keys set by Insert untouched.
					newEl.Insert();
					m.CopyToWoSequences(newEl);
					}
				else
					m.CopyTo(newEl);
				newCol.Add(newEl);
				}
			}
		#endregion

		/// <summary>
		/// Method for creation copy of object.
		/// Only for DataBase Entities
		/// </summary>
		public AbstractDbRowEntity CreateCopy()
			{
			// MemberwiseClone gives a shallow copy, so until the loop below replaces them the copy
			// shares child collection objects with this row.
			AbstractDbRowEntity copy=(AbstractDbRowEntity)MemberwiseClone();
			copy.Insert();
			CopyToWoSequences(copy);
			AbstractDbObjectEntity childCopy;
			foreach (string name in copy.CompositeStorablePropertyNames)
				{
				childCopy=(AbstractDbObjectEntity)copy.GetProperty(name);
				// The child collection's CreateCopy copies each row and points it at the new
				// collection. Setting ParentEntity afterwards ties that collection to the copied
				// row.
				childCopy=((AbstractDbObjectEntity)GetProperty(name)).CreateCopy();
				childCopy.ParentEntity=copy;
				copy.SetProperty(name, childCopy);
				}
			copy.AfterCreateCopy();
			return copy;
			}

		protected virtual void AfterCreateCopy()
			{
			}

		public void CopyToWoSequences(AbstractDbEntity entity)
			{
			if (entity!=null)
				{
				IList pkNames=entity.GetPkNames();

				foreach (string property in StorablePropertiesNames)
					{
					// A property is skipped only if it is both a key of the target and a sequence
					// by this row's IsSequence, so generated ids on the target are kept.
					if (!(pkNames.Contains(property) && IsSequence(property)))
						entity.SetProperty(property, GetProperty(property));
					}
				}
			}
		}
	}
