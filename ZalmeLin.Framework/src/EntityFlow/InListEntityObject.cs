/*
 * Entity that keeps a reference to the ListEntityObject containing it, set through SetList.
 */
using NLog;

namespace ZalmeLin.Framework.EntityFlow
{
	public class InListEntityObject: EntityObject
	{
		protected internal void SetList(ListEntityObject list)
		{
			this.list = list;
		}

		public ListEntityObject List
		{
			get
			{
				return list;
			}
		}

		ListEntityObject list = null;
	}
}
