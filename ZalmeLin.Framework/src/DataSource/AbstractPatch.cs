/*
 * Base for patches: Initialize records the data source and then calls the Preparing hook, so
 * DataSource is already set inside it.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.DataSource
{
	public abstract class AbstractPatch : AbstractOperation, IPatch
	{
		private IDataSource dataSource;

		public IDataSource DataSource
		{
			get { return dataSource; }
		}

		public void Initialize(IDataSource dataSource)
		{
			this.dataSource = dataSource;
			Preparing();
		}

		protected virtual void Preparing(){}
	}
}
