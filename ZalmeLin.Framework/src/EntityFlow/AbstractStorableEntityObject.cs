/*
 * Entity that saves itself to, and loads itself from, the XML data entry named by DataEntityId in
 * its data source. Save writes an XML declaration and serializes this object through the entry's
 * writer; Load deserializes into this same instance from the entry's reader. Both throw
 * InvalidOperationException when no data source is set. Both close the reader or writer and
 * dispose the accessor before raising Saved or Loaded, so handlers run only after a successful
 * operation.
 */
using System;
using ZalmeLin.Framework.DataFlow.XmlDataSource;
using ZalmeLin.Framework.DataFlow.XmlDataSource.Deserialize;
using ZalmeLin.Framework.DataSource;
using System.Xml;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.EntityFlow
{
	public abstract class AbstractStorableEntityObject : EntityObject , IStorableObject
	{
		public abstract string DataEntityId { get; }
		public event EventHandler Loaded;
		public event EventHandler Saved ;
		public event EventHandler DataSourceChanged;
		
		[IgnoreStoring]
		public IDataSource DataSource
		{
			get { return dataSource; }
			set
			{
				// Assigning the same instance again raises no DataSourceChanged event.
				if (dataSource==value) return;
				dataSource = value; 
				if (DataSourceChanged!=null)
					DataSourceChanged(this,EventArgs.Empty);
			}
		}
		
		public void Save()
		{
			CheckDataSource();
			using(IDataSourceAccessor da = dataSource.CreateAccessor())
			{
				// The direct cast means an entry that is not an IXmlDataEntry throws
				// InvalidCastException.
				IXmlDataEntry dataEntry = (IXmlDataEntry)da.Entries[DataEntityId];
				XmlWriter xt = dataEntry.CreateWriter();	
				try
				{
					xt.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
					
					XmlEntityObjectSerializer serializer = new XmlEntityObjectSerializer();
					serializer.Serialize(xt,this);
				}
				finally
				{
					xt.Close();					
				}
			}
			OnSaved(EventArgs.Empty);
		}
		
		protected virtual void OnSaved(EventArgs e)
		{
			if (Saved!=null) Saved(this,e);
		}
		
		public void Load()
		{
			CheckDataSource();
			using(IDataSourceAccessor da = dataSource.CreateAccessor())
			{
				IXmlDataEntry dataEntry = (IXmlDataEntry)da.Entries[DataEntityId];

				XmlReader xt = dataEntry.CreateReader();
				try
				{
					XmlEntityObjectDeserializer deserializer = new XmlEntityObjectDeserializer();
					deserializer.Deserialize(xt,this);
				}
				finally
				{
					xt.Close();					
				}
			}
			
			OnLoaded(EventArgs.Empty);
		}

		private void CheckDataSource()
		{
			if (dataSource==null)
				throw new InvalidOperationException("DataSource is null");
		}

		protected virtual void OnLoaded(EventArgs e)
		{
			if (Loaded != null ) 
				Loaded(this,e);
		}
		private IDataSource dataSource;
	}
}
