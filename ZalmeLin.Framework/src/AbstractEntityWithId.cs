/*
 * Adds a settable string Id to AbstractEntity; it starts null and the setter applies no checks.
 */
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
	{
	/// <summary>
	/// Summary description for AbstractEntityWithId.
	/// </summary>
	public class AbstractEntityWithId : AbstractEntity, IEntityWithId
		{
		#region Fields
		private string id;
		#endregion

		#region Id
		public virtual string Id
			{
			get {return id;}
			set {id=value;}
			}
		#endregion

		}
	}
