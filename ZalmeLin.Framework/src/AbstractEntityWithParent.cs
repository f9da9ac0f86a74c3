namespace ZalmeLin.Framework 
	{
	/// <summary>
	/// Abstract Entity for all Entity with parents.
	/// This Abstract Entity is useful for Entity on 3th and more levels in hierarchy
	/// </summary>
	public abstract class AbstractEntityWithParent:AbstractEntity, IEntityWithParent
		{

		#region Fields
		IEntity parent=null;
		#endregion
		#region Parent
		[StorageAttributeState(StorageState.NotStorable)]
		public IEntity Parent
			{
			get {return parent;}
			set {parent=value;}
			}
		#endregion
		}
	}
