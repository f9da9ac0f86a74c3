/*
 * Descriptor of one data source, stored as an XML file whose path comes from its Id and SchemaId.
 * Save and Load round-trip this object through EntityDumpHelper. CreateAccessor builds the
 * accessor named by accessorClassName to reach the actual data.
 */
using System;
using System.IO;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;

using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.DataSource
{
	public class DefaultDataSource : EntityObject, IDataSource, IDataEntry
	{
		private string id;

		private string accessorClassName;
		private string schemaVersion;
		private string schemaId;
		private bool isPatched;

		public DefaultDataSource()
		{
		}

		public System.Version SchemaVersionObj
		{
			get
			{
				return new Version(SchemaVersion);
			}
		}

		public void Save()
		{
			EntityDumpHelper.SaveObject(this, LocalPath);
		}
		
		public void Initialize(string id, string schemaId, string accessorClassName)
		{
			this.id = id;
			this.schemaId = schemaId;
			this.accessorClassName = accessorClassName;
		}

		public bool Exists
		{
			// Checks only the descriptor file, not the data it describes; DataExists checks the
			// data.
			get { return File.Exists(LocalPath); }
		}
		public void Load()
		{
			EntityDumpHelper.LoadObject(this, LocalPath);
		}
		
		public string SchemaVersion
		{
			get { return schemaVersion; }
			set { schemaVersion = value; }
		}

		public string SchemaId
		{
			get { return schemaId; }
			set { schemaId = value; }
		}

		public IDataSourceAccessor CreateAccessor()
		{
			// The named class must derive from AbstractDataSourceAccessor, and Initialize then
			// throws if it registers no main entry.
			AbstractDataSourceAccessor accessor = (AbstractDataSourceAccessor)ReflectionUtils.CreateObject(accessorClassName, typeof(AbstractDataSourceAccessor));
			accessor.Initialize(this);

			return accessor;
		}

		public string Id
		{
			get { return id; }
		}

		public string LocalPath
		{
			get { return AbstractDataSourceFiles.CreateDataSourcePath(Id, SchemaId); }
		}

		public bool DataExists
		{
			get
			{
				// The accessor is disposed once the main entry has been checked.
				using (IDataSourceAccessor accessor = CreateAccessor())
				{
					return accessor.Entries.MaintEntry.Exists;
				}
			}
		}

		[IgnoreStoring]
		public bool IsPatched
		{
			get { return isPatched; }
			set { isPatched = value; }
		}
	}
}
