/*
 * Keeps schema descriptions keyed by SchemaId and creates data sources through them. Each schema's
 * BeforePatchDataSource is re-raised as this factory's own event, with the factory as sender.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.DataSource
{
	public class DataSourceFactory : AbstractDictionaryEntityObject, IDataSourceFactory
	{	
		private DataSourcePatchEventHandler beforePatchDataSource;

		public DataSourceFactory() :base(typeof(IDataSchemaInformation), false)
		{
		}

		protected override object GetItemKey(object item)
		{
			return ((IDataSchemaInformation)item).SchemaId;
		}

		public IDataSource CreateDataSource(string schemaId, string dataSourceId)
		{
			IDataSchemaInformation information = (IDataSchemaInformation)dictionary[schemaId];

			if (information == null)
			{
				// An unknown schema id is reported as an argument error.
				throw new ArgumentException(string.Format("DataSourceInformation with schemaId {0} not found", schemaId), "schemaId");
			}

			try
			{
				// The handler is attached only for this call and removed in finally, even on
				// failure. Removing a new delegate for the same method and target detaches the one
				// added.
				information.BeforePatchDataSource += new DataSourcePatchEventHandler(information_BeforePatchDataSource);
				return information.CreateDataSource(dataSourceId);
			}
			finally
			{
				information.BeforePatchDataSource -= new DataSourcePatchEventHandler(information_BeforePatchDataSource);
			}
		}

		private void information_BeforePatchDataSource(object sender, DataSourcePatchEventArgs e)
		{
			if( beforePatchDataSource != null)
			beforePatchDataSource(this, e);
		}
	

		public event DataSourcePatchEventHandler BeforePatchDataSource
		{
			add { beforePatchDataSource += value; }
			remove { beforePatchDataSource -= value; }
		}

	}
}
