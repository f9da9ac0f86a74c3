/*
 * Database row entity holding a single timestamp, LasdDownloaded, keyed by Id;
 * LastOrderDownloadCollection reads only the row whose Id is 1.
 */
namespace ZalmeLin.OrderManagement
{
	using System;
	using System.Collections;

	using ZalmeLin.ProductManagement.Common;

	public class LastOrderDownload: DbRowEntity
	{
		#region Fields
		private int id;
		private DateTime lasdDownloaded;
		#endregion
		public LastOrderDownload()
		{
			
		}
		#region Pk Names
		/// <summary>
		/// Declares Id as the only primary-key column, returning a fresh list on each call.
		/// </summary>
		public override IList GetPkNames()
		{			
			ArrayList list = new ArrayList(1);
			list.Add("Id");			
			return list;
		}
		#endregion

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		
		public DateTime LasdDownloaded
		{
			get
			{
				return lasdDownloaded;
			}
			set
			{
				lasdDownloaded = value;
			}
		}
	
	}	
}
