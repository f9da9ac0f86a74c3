/*
 * Base for accessors that expose a data source's entries. Subclasses register entries and pick the
 * main one in Initializing.
 */
using System;
using ZalmeLin.Framework.DataSource.Exceptions;

namespace ZalmeLin.Framework.DataSource
{
	public abstract class AbstractDataSourceAccessor : IDataSourceAccessor
	{
		private IDataSource dataSourceOwner;
		protected DataEntryCollection enties;

		private bool disposed = false;

		public AbstractDataSourceAccessor()
		{
			enties = new DataEntryCollection();
		}

		~AbstractDataSourceAccessor()
		{
			Dispose();
		}

		public void Initialize(IDataSource dataSourceOwner)
		{
			// The owner is stored before Initializing runs, so subclasses can read
			// DataSourceOwner.Id there.
			this.dataSourceOwner =  dataSourceOwner;
			Initializing();

			// Initialization fails unless a subclass has set a main entry id that is non-empty and
			// registered.
			if (!enties.HasMaintEntry)
			{
				throw new Exception(string.Format("Entries dont have not main entry. DataSource {0}", dataSourceOwner));
			}
		}

		protected virtual void Initializing(){}

		public virtual void Dispose()
		{
			// Later calls return here without effect.
			if (disposed)
			{
				return;
			}

			disposed = true;

			GC.SuppressFinalize(this);
		}

		public IDataEntryCollection Entries
		{
			get
			{
				return enties;
			}
		}
		public IDataSource DataSourceOwner
		{
			get { return dataSourceOwner; }
		}
	}
}
