/*
 * Narrows the indexers to IEntityWithId by casting the base results, and gives lookup by string id
 * a real implementation.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Syncronization;
using System;
namespace ZalmeLin.Framework 
	{
	/// <summary>
	/// Common collection for all collectios which contains IKeyable items
	/// </summary>
	public abstract class AbstractEntityWithIdCollection:AbstractEntityCollection
		{

		#region Indexers & Properties
		public new virtual IEntityWithId this[int index]
			{
			//Property
			get {return (IEntityWithId)base[index];}
			set {base[index]=value;}
			}

		public new virtual IEntityWithId this[string id]
			{
			//Property
			get {return (IEntityWithId)base[id];}
			set{ base[id]=value;}
			}

		#endregion

		#region Protected
		protected override int IndexOfEntity(string id)
			{
			// A linear scan returns the first item whose Id equals the given id, compared
			// case-sensitively. Items with a null Id are skipped, and -1 means no match.
			for(int i=0;i<itemCollection.Count;i++)
				{
				IEntityWithId entity = (IEntityWithId)itemCollection[i];
				if (entity.Id != null && entity.Id.Equals(id)) return i;
				}
			return -1;
			}
		#endregion
		}
	}
