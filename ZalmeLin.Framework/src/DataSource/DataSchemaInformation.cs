/*
 * Describes one data schema (its current version, accessor class and patch list) and turns a data
 * source id into a source at that version. CreateDataSource loads or creates the source's
 * descriptor and checks its schema id. If the stored version is older, it runs the matching patch
 * chain inside an operation scope and raises BeforePatchDataSource just before execution.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.DataSource.Exceptions;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.Framework.Relations;
using NLog;

namespace ZalmeLin.Framework.DataSource
{
	public class DataSchemaInformation : EntityObject, IDataSchemaInformation
	{
		public static readonly string BlankSchemaVersion = "0.1";

		private DataSourcePatchEventHandler beforePatchDataSource;

		private IPatchInformationCollection patches = new PatchInformationCollection();

		private string schemaId;

		private string accessorClassName;

		private string currentSchemaVersion;

		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(DataSchemaInformation));

		public DataSchemaInformation()
		{
		}

		[PartOfCompositeEntity]
		public IPatchInformationCollection Patches
		{
			get { return patches; }
		}

		public Version CurrentSchemaVersionObj
		{
			get { return new Version(CurrentSchemaVersion); }
		}

		public string CurrentSchemaVersion
		{
			get { return currentSchemaVersion; }
			set { currentSchemaVersion = value; }
		}

		public string SchemaId
		{
			get { return schemaId; }
			set { schemaId = value; }
		}

		public string AccessorClassName
		{
			get { return accessorClassName; }
			set { accessorClassName = value; }
		}

		public IDataSource CreateDataSource(string dataSourceId)
		{
			DefaultDataSource dataSource = new DefaultDataSource();
			dataSource.Initialize(dataSourceId, schemaId, accessorClassName);
			if (dataSource.Exists)
			{
				dataSource.Load();
			}
			else
			{
				// A missing descriptor with existing data is treated as version 0.1, so patches
				// starting there can upgrade it; with no data the source starts at the current
				// version. Example: current 1.0 with old data yields 0.1, which then needs a patch
				// from 0.1 to 1.0.
				if (dataSource.DataExists)
				{
					dataSource.SchemaVersion = BlankSchemaVersion;
				}
				else
				{
					dataSource.SchemaVersion = CurrentSchemaVersion;
				}

				// Nothing is saved here when the current version is itself 0.1.
				if (CurrentSchemaVersion != BlankSchemaVersion)
				{
					dataSource.Save();
				}
			}

			if (dataSource.SchemaId != schemaId)
			{
				throw new UnexpectedDataSchemaId(dataSource.SchemaId, schemaId);
			}

			if (dataSource.SchemaVersionObj < this.CurrentSchemaVersionObj)
			{
				using (OperationScope scope = OperationScope.CreateOrJoin(ResourceMgr.GetRS(this.GetType(), "#optimizing_website") ) )
				{
					IPatchProcess process = patches.PreparePatchProcess(dataSource, this.CurrentSchemaVersionObj);
					Logger.Info("Executing patach progress. Support Rollback {0}", process.SupportRollback);
					if (beforePatchDataSource != null)
					{
						beforePatchDataSource(this, new DataSourcePatchEventArgs(dataSource));
					}
					scope.Execute(process);
				}

				// After patching, the stored version must equal the current one exactly, or the
				// result is rejected.
				if (dataSource.SchemaVersionObj != this.CurrentSchemaVersionObj)
				{
					throw new InvalidPatchProcessResultException(this.CurrentSchemaVersionObj, dataSource.SchemaVersionObj);
				}
			}
			return dataSource;
		}

		public event DataSourcePatchEventHandler BeforePatchDataSource
		{
			add { beforePatchDataSource += value; }
			remove { beforePatchDataSource -= value; }
		}
	}
}
