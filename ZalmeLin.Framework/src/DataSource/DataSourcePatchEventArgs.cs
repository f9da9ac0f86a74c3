/*
 * Event data carrying the data source that is about to be patched.
 */
using System;

namespace ZalmeLin.Framework.DataSource
{
	public class DataSourcePatchEventArgs : EventArgs
	{
		private IDataSource dataSource;

		public DataSourcePatchEventArgs(IDataSource dataSource)
		{
			this.dataSource = dataSource;
		}

		public IDataSource DataSource
		{
			get { return dataSource; }
		}
	}
}
