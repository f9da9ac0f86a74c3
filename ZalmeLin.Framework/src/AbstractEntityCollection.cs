/*
 * Keeps entities in an ArrayList exposed as the storable ItemCollection property. Add and Remove
 * give it set-like behaviour, and items can be found by position or by string id. Lookup by id
 * goes through IndexOfEntity, which returns -1 here, so the string indexer throws
 * ArgumentException unless a subclass overrides IndexOfEntity.
 */
using ZalmeLin.Framework.CommonUtils;
using System;
using System.Collections;

namespace ZalmeLin.Framework
	 {
	/// <summary>
	/// Summary description for AbstractEntityCollection.
	/// </summary>
	public class AbstractEntityCollection:AbstractEntity, IEntityCollection, IEnumerable
		{
		protected ArrayList itemCollection;
		/// <summary>
		/// Must match the name of the ItemCollection property for CreateDefaultValue to recognise
		/// it.
		/// </summary>
		private static readonly string ItemCollectionPropertyName="ItemCollection";
		private static readonly string DefaultObjectNameInCollection="Entity";

		#region Constructors
		public AbstractEntityCollection()
			{
			itemCollection=new ArrayList();
			}
		#endregion

		#region Properties & indexers
		public virtual IEntity this[int index]
			{
			get {return(IEntity)itemCollection[index];}
			set {itemCollection[index]=value;}
			}
		public virtual IEntity this[string id]
			{
			get
				{
				int index = IndexOfEntity(id);
				if (index==-1)
					throw new ArgumentException(ObjectNameInCollection+" with id \""+id+"\" not found.");
				return this[index];
				}
			set
				{
				int index = IndexOfEntity(id);
				if (index==-1)
					throw new ArgumentException(ObjectNameInCollection+" with id \""+id+"\" not found.");
				this[index]=value;
				}
			}
		protected virtual string ObjectNameInCollection{get{return DefaultObjectNameInCollection;}}
		public virtual IEntity GetItem(object identifier)
			{
			// The index is not checked for -1 here, so a missing id reaches this[-1] and the
			// ArrayList throws ArgumentOutOfRangeException.
			return this[IndexOfEntity((string)identifier)];
			}
		#endregion

		#region Storable

		[StorageAttributeState(StorageState.Storable)]
		protected virtual ArrayList ItemCollection
			{
			get { return itemCollection; }
			set { itemCollection=value; }
			}

		#endregion Storable

		#region Operation
		public virtual bool Exists(IEntity item)
			{
			// IndexOf uses Equals, so for row entities a different object with equal key values
			// counts as already present.
			return (itemCollection.IndexOf(item)!=-1);
			}

		public virtual bool Add(IEntity item)
			{
			// Returns false without adding when an equal item is already stored.
			bool addIt=false;
			if (!Exists(item))
				{
				itemCollection.Add(item);
				addIt=true;
				}
			return addIt;
			}

		public virtual bool Remove(IEntity item)
			{
			bool removeIt=false;
			if (Exists(item))
				{
				itemCollection.Remove(item);
				removeIt=true;
				}
			return removeIt;
			}

		public virtual int IndexOf(IEntity item)
			{
			return itemCollection.IndexOf(item);
			}
		protected virtual int IndexOfEntity(string id)
			{
			return -1;
			}
		#region Count
		public virtual int Count
			{
			get { return itemCollection.Count; }
			}
		#endregion Count

		#region GetEnumerator
		public virtual System.Collections.IEnumerator GetEnumerator()
			{
			return itemCollection.GetEnumerator();
			}
		#endregion

		#endregion Operation

		#region CreateDefaultValue
		protected override object CreateDefaultValue(string name)
			{
			if (name.Equals(ItemCollectionPropertyName))
				{
				// Gives the ItemCollection property a fresh empty list as its default value.
				return new System.Collections.ArrayList();
				}
			return base.CreateDefaultValue (name);
			}
		#endregion/CreateDefaultValue
		}
	}
