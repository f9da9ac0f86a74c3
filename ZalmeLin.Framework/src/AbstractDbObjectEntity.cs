using ZalmeLin.Framework.CommonUtils;
using System;
using System.Collections;
using System.Xml;
using ZalmeLin.Framework.Syncronization;

namespace ZalmeLin.Framework
	{

	/// <summary>
	/// Summary description for AbstractDbObjectEntity.
	/// </summary>
	public abstract class AbstractDbObjectEntity : AbstractDbEntity, IEnumerable
		{
		#region Abstract members
		protected abstract string RowClassName {get;}
		#endregion

		#region Fields
		private AbstractDbRowEntity parentEntity;
		protected ArrayList rows = new ArrayList();
		private string queryCondition=string.Empty;
		#endregion

		public AbstractDbObjectEntity()
			{
			}

		#region Parent
		[StorageAttributeState(StorageState.NotStorable)]
		public AbstractDbRowEntity ParentEntity
			{
			get
				{
				return parentEntity;
				}
			set
				{
				if (parentEntity==value)return;
				parentEntity=value;
				AfterParentEntityChanged();
				}
			}

		protected override string GetDbObject()
			{
			if (CreateEmptyRow()==null) return base.GetDbObject();
			return CreateEmptyRow().DbObject;
			}

		/// <summary>
		/// Reflect Class of Rows in ObjectEntity
		/// </summary>
		public Type RowType
			{
			get
				{
				return ReflectionUtils.RequireType(RowClassName);
				}
			}

		/// <summary>
		/// 
		/// <returns>One Empty Row</returns>
		/// Creates Row type class and returns it
		/// </summary>
		public AbstractDbRowEntity CreateEmptyRow()
			{
			return (AbstractDbRowEntity)Activator.CreateInstance(RowType);
			}
		#endregion

		#region Query
		#region QueryCondition
		/// <summary>
		/// Defines additional condition in WHERE field for generating of default get query.
		/// </summary>
		public string QueryCondition
			{
			get{return queryCondition;}
			set{queryCondition=value;}
			}
		#endregion

		/// <summary>
		/// It is intelligent get query for getting and uses CreateEmptyRow object 
		/// to form select and to form order by.
		/// </summary>
		/// <returns>Query for select command</returns>
		protected override string GetDefaultSelectQuery()
			{
			IEntity rec=CreateEmptyRow();
			string sSelect=ObjectUtils.ComposeWithSeparator(rec.SimpleStorablePropertyNames, ", ");
			string sSql=string.Format("select {0} from [{1}]", sSelect, DbObject);
			if (QueryCondition!=string.Empty)
				{
				sSql+=string.Format(" WHERE {0} ", queryCondition);
				}
			AbstractDbRowEntity abstractDbRowEntityCreateEmptyRow=CreateEmptyRow();
			if (abstractDbRowEntityCreateEmptyRow.IsForsedOrdered)
				{sSql=string.Format("{0} order by {1} asc", sSql, abstractDbRowEntityCreateEmptyRow.ForsedOrderColumnName);}
			return FixOrderWithWhereSelectBug(sSql);
			}
		#endregion

		#region IsOrdered
		/// <summary>
		/// Returns true if ObjectEntity must be forsed ordered...
		/// </summary>
		public bool IsForsedOrdered
			{
			get 
				{
				AbstractDbRowEntity row=CreateEmptyRow();
				if (row==null) return false;
				return row.IsForsedOrdered;
				}
			}
		#endregion

		#region Get DB Info
		public override System.Collections.IList GetPkNames()
			{
			if (CreateEmptyRow()==null) return new ArrayList(0);
			return CreateEmptyRow().GetPkNames();
			}
		#endregion

		#region Read/Write
		/// <summary>
		/// Reads data for rows from IReader
		/// </summary>
		public override void Read(IReader reader)
			{
			base.Read (reader);
			}

		/// <summary>
		/// Write back Rows in IReader
		/// </summary>
		public override void Write(IReader reader)
			{
			foreach (IEntity entity in rows) entity.Write(reader);
			}
		#endregion

		#region Operation with rows
		/// <summary>
		/// Adds a row to ObjectEntity Collection.
		/// </summary>
		/// <param name="row">Row object</param>
		public void Add(AbstractDbRowEntity row)
			{
			Type rowType=ReflectionUtils.RequireType(RowClassName);
			if (rowType!=row.GetType()) throw new BaseException(string.Format("To developer. Try to add row type <{0}> to table <{1}> which support only row <{2}>.", row.GetType().Name, GetType().Name, RowClassName));
			row.Parent=this;
			rows.Add(row);
			}

		/// <summary>
		/// Removes row from ObjectEntity.
		/// </summary>
		/// <param name="row">Row object</param>
		/// <remarks>Do not use this method in any Collection loop!!!</remarks>
		public void Remove(AbstractDbRowEntity row)
			{
			row.Parent=null;
			rows.Remove(row);
			}

		/// <summary>
		/// Property with all records in ObjectEntity.
		/// </summary>
		public IList Rows
			{
			get {return rows;}
			set
				{
				rows.Clear();
				if (value!=null)
					{
					foreach(object item in value)
						rows.Add(item);
					}
				}
			}
		/// <summary>
		/// Property return ObjectEntity array of rows.
		/// </summary>
		/// <returns>Array of rows as object[]</returns>
		public object[] RowItems
			{
			get 
				{
				return (object[])GetRowItems(typeof(object));
				} 
			}

		/// <summary>
		/// Returns rows as array.
		/// </summary>
		/// <param name="arrayItemType">Type of array element.</param>
		/// <returns>Array of rows as type arrayItemType</returns>
		public object GetRowItems(Type arrayItemType)
			{
			Array res=Array.CreateInstance(arrayItemType, Rows.Count);
			int i=0;
			foreach(object record in Rows)
			{
				res.SetValue(record, i);
				i++;
			}
			return res;
			}
		#endregion

		#region GetCollection

		/// <summary>
		/// Returns Rows in collection as array of elements of specific type.
		/// </summary>
		/// <param name="itemType">Type of array elements</param>
		/// <returns>Array of rows</returns>
		public object GetItemsAsArray(Type itemType)
			{
			return GetItemsAsList().ToArray(itemType);
			}

		/// <summary>
		/// Returns non deleted rows in collection.
		/// </summary>
		public ArrayList GetItemsAsList()
			{
			ArrayList result=new ArrayList(Rows.Count);
			foreach(IEntity row in  Rows)
				if (row.Status!=EntityStatus.Deleted)
					result.Add(row);
			return result;
			}
		/// <summary>
		/// Sets collection of IEntities, example: product types
		/// </summary>
		public virtual void SetItems(ICollection items)
			{
			foreach(IEntity row in  Rows)
				{
				row.Delete();
				}
			if (items==null) return;
			IEntity item;
			foreach(IEntity sourceItem in items)
				{
				item=(IEntity)ReflectionUtils.CreateObject(sourceItem.GetType());
				sourceItem.CopyTo(item);
				Rows.Add(item);
				}
			}
		#endregion GetCollection

		#region Select
		/// <summary>
		/// Looks for the first IEntity in the collection whose property values match the given ones.
		/// </summary>
		/// <param name="collumValues">Contains pair of "propertyName":"value" to match to the item in the collection</param>
		/// <param name="selectDeleted">If true, deleted rows are also searched.</param>
		/// <returns>The first matching entity or null if there is none.</returns>
		public AbstractDbEntity SelectFirst(DictionaryEntry[] collumValues, bool selectDeleted)
			{
			bool matches;
			foreach (AbstractDbEntity entity in rows)
				{
				if (selectDeleted || entity.Status!=EntityStatus.Deleted)
					{
					matches=true;
					foreach (DictionaryEntry item in collumValues)
						{
						if (!object.Equals(entity.GetProperty(((string)item.Key)), item.Value))
							{
							matches=false;
							break;
							}
						}
					if (matches) return entity;
					}
				}
			return null;
			}

		public AbstractDbEntity SelectFirst(params DictionaryEntry[] collumValues)
			{
			return SelectFirst(collumValues, false);
			}
		#endregion

        #region GetItem
        protected IEntity GetCollectionItem(IEntity extenalItem, bool createIfNotExist)
			{
			return GetCollectionItem(extenalItem, createIfNotExist, -1);
			}
		/// <summary>
		/// Can be used to return an external (non-db) IEntity for a specific db. For example the StatusHistory
		/// external item could just contain the status and the status date and time while the db entity might 
		/// have Default Values, Id, etc.
		/// </summary>
		/// <param name="collectionItem">Specific Db IEntity to convert into an external IEntity</param>
		protected virtual IEntity GetExternalItem(IEntity collectionItem)
			{
			return null;
			}
		/// <summary>
		/// Can be used to convert an external (non-db) IEntity into a specific Db IEntity.
		/// Several objects are withOUT any way to identify themselves, so by default they are 
		/// just added to the end of the rows collection in the db entity. If they have some 
		/// kind of number-identifier then we can treat them the same as other complex entities 
		/// (by passing their number into the index parameter we can ensure that the entity found 
		/// actually corresponds to the original data item).
		/// </summary>
		protected virtual IEntity GetCollectionItem(IEntity extenalItem, bool createIfNotExist, int index)
			{
			return null;
			}

        #endregion GetItem

        #region SetItems/GetItems
        /// <summary>
        /// Sets collection of entity objects that have relationship (external db) defined, example ExternalStatusHistory
        /// </summary>
        /// <param name="extenralItems">External items to convert into rows</param>
        public void SetExternalItems(Array extenralItems)
			{
			foreach(IEntity row in  Rows)
				{
				row.Delete();
				}
			#region try for removing excesive
			int i=0;
			while(i<rows.Count)
				{
				IEntity r=(IEntity)Rows[i];
				if (r.Status==EntityStatus.New)
					{
					Rows.RemoveAt(i);
					}
				else
					{
					i++;
					}
				}
			int j=1;
			foreach(IEntity sourceItem in extenralItems)
				{
				IEntity newItem=GetCollectionItem(sourceItem, true, j);
				if (newItem!=null && newItem.Status==EntityStatus.New)
					Rows.Add(newItem);
				j++;
				}
			#endregion try for removing excesive
			}
		/// <summary>
		/// Returns array of external (non-db) IEntity objects for Collection
		/// </summary>
		public virtual System.Array GetExternalItems(Type externalItemType)
			{
			ArrayList externalItems=new ArrayList(Rows.Count);
			foreach(IEntity row in Rows)
				{
				if (row.Status!=EntityStatus.Deleted)
					{
					IEntity nItem=GetExternalItem(row);
					if (nItem!=null)
						{
						externalItems.Add(nItem);
						}
					}
				}
			return externalItems.ToArray(externalItemType);
			}
		#endregion SetItems/GetItems

		#region Count
		/// <summary>
		/// Returns count of lives rows in collection.
		/// </summary>
		public int LiveRowCount
			{
			get 
				{
				return GetLiveRowsCount(this);
				}
			}

		/// <summary>
		/// Returns count of lives rows in validcollection.
		/// </summary>
		public static int GetLiveRowsCount(AbstractDbObjectEntity collection)
			{
			int retVal=0;
			foreach(AbstractDbRowEntity ent in collection.Rows)
				{
				if (ent.Status!=EntityStatus.Deleted)retVal++;
				}
			return retVal;
			}


		#endregion Count

		#region GetEnumerator
		public System.Collections.IEnumerator GetEnumerator()
			{
			if (Rows == null)
				return CommonUtils.CollectionUtils.EmptyArrayList.GetEnumerator();
			return Rows.GetEnumerator();
			}
		#endregion
		#region XmlInteraction

		public override XmlElement ToXml(IEntityMaper maper, OperationType operationType)
			{
			XmlElement xeSelf=XmlUtils.CreateElement(maper.GenerateAs);
            if (operationType != OperationType.Delete)
            {
                foreach (IUpdatableObject row in Rows)
                        XmlUtils.AppendNotEmptyElement(xeSelf, row.ToXml(maper, operationType));
            }
            else
				{
				xeSelf=base.ToXml (maper, operationType);
				}
			return xeSelf;
			}
		protected override void AddDeleteXml(ref XmlElement parent, IEntityMaper maper) 
			{
			if (maper.UpdateType==UpdateType.Full)
				XmlUtils.AddAttributes(parent=XmlUtils.CreateElement(maper.GenerateAs), "deleteAll", "true");
			else throw new NotImplementedException("To Developer: Not implemented Incremental Update.");
			}
		#endregion

		#region Capacity
		public void EnsureCapacity(int count)
			{
			rows.Capacity=count;
			}
		#endregion Capacity


		protected virtual void AfterParentEntityChanged()
			{
			}

		public AbstractDbObjectEntity CreateCopy()
			{
			AbstractDbObjectEntity copy=(AbstractDbObjectEntity)Activator.CreateInstance(GetType());
			copy.EnsureCapacity(rows.Count);
			foreach (AbstractDbRowEntity r in rows)
				{
				AbstractDbRowEntity rowCopy=r.CreateCopy();
				rowCopy.Parent=copy;
				copy.Rows.Add(rowCopy);
				}
			return copy;
			}
		}
	}
