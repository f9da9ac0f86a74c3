/*
 * Collection of LastOrderDownload rows whose default select query is narrowed to the row with Id 1
 * by appending a WHERE clause.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement
{
	public class LastOrderDownloadCollection : AbstractDbObjectEntity
	{
		public LastOrderDownloadCollection()
		{			
		}

		protected override string RowClassName
		{
			get
			{
				return typeof(LastOrderDownload).FullName;
			}
		}

		protected override string GetDefaultSelectQuery()
		{			
			return base.GetDefaultSelectQuery() + " WHERE Id=1";
		}
	}
}
