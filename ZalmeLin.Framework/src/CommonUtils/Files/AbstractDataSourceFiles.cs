namespace ZalmeLin.Framework.CommonUtils.Files {
	using System.IO;

	/// <summary>
	/// The files of a data source: its data files and the file that describes the data source.
	/// </summary>
	public abstract class AbstractDataSourceFiles : AbstractFiles {

		private static readonly string DataSourceFileExtension = ".DataSource.xml";

		public AbstractDataSourceFiles(string baseFolder) : base(baseFolder) {
		}

		/// <summary>
		/// The schema of the data source kept in the base folder.
		/// </summary>
		protected abstract string DataSourceSchemaId { get; }

		/// <summary>
		/// The file describing the data source of the given id (its folder) and schema.
		/// </summary>
		public static string CreateDataSourcePath(string dataSourceId, string schemaId) {
			return Path.Combine(dataSourceId, schemaId + DataSourceFileExtension);
		}

		protected override void CollectDataFiles(FilesCollection files) {
			base.CollectDataFiles(files);
			files.AddIfExists(CreateDataSourcePath(BaseFolder, DataSourceSchemaId));
		}
	}
}
