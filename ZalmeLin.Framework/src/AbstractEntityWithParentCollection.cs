/*
 * A collection that sets each item's Parent to itself on Add and clears it on Remove. Its indexers
 * cast items to IEntityWithParent.
 */
namespace ZalmeLin.Framework
	{
	/// <summary>
	/// Summary description for AbstractEntityWithPrentCollection.
	/// An collection where each item must have a parent.
	/// </summary>
	public abstract class AbstractEntityWithParentCollection:AbstractEntityCollection, IEntityWithParent
		{

		#region Fields
		IEntity parent=null;
		#endregion

		public AbstractEntityWithParentCollection()
			{
			}

		#region Parent
		[StorageAttributeState(StorageState.NotStorable)]
		public virtual IEntity Parent
			{
			get {return parent;}
			set {parent=value;}
			}

		#endregion

		#region Indexers

		public new virtual IEntityWithParent this[int index]
			{
			//Property
			get {return (IEntityWithParent)base[index];}
			set {base[index]=value;}
			}

		public new virtual IEntityWithParent this[string id]
			{
			//Property
			get {return (IEntityWithParent)base[id];}
			set{ base[id]=value;}
			}

		#endregion

		#region Add / Remove
		public override bool Add(IEntity item)
			{
			((IEntityWithParent)item).Parent=this;
			return base.Add (item);
			}
		public override bool Remove(IEntity item)
			{
			((IEntityWithParent)item).Parent=null;
			return base.Remove (item);
			}
		#endregion
		}
	}
