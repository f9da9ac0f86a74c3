/*
 * Both tests fill a DataSourceFactory with the built-in schemas and inspect it. One checks the
 * registered schema descriptions and the website schema's only patch. The other creates a website
 * data source in an empty temp folder, opens it again and checks that it reads back the current
 * schema version.
 */
using System.Collections;
using System.IO;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DataSource;

namespace ZalmeLin.Tests.Framework.Data
{
	public class DataSourceFactoryTests
	{
		/// <summary>
		/// Linear scan over the factory's entries; gives the first one with a matching id, or null.
		/// </summary>
		private static DataSchemaInformation Find(DataSourceFactory factory, string schemaId)
		{
			foreach (DataSchemaInformation information in factory)
			{
				if (information.SchemaId == schemaId)
				{
					return information;
				}
			}
			return null;
		}

		[Fact]
		public void BuiltInFactoryDescribesTheSchemasThePartsOpen()
		{
			DataSourceFactory factory = new DataSourceFactory();
			EntityUtils.RestoreBuiltInEntity(factory);

			Assert.NotNull(Find(factory, "UnpackedMediaLibraryDataSource"));
			Assert.NotNull(Find(factory, "UnpackedMediaLibraryDataSource2"));
			DataSchemaInformation website = Find(factory, "UnpackedUniWebsiteDataSource");
			Assert.NotNull(website);
			Assert.Equal("1.0", website.CurrentSchemaVersion);

			ArrayList patches = new ArrayList();
			foreach (PatchInformation patch in website.Patches)
			{
				patches.Add(patch);
			}
			// Exactly one patch is expected, leading from the blank schema version straight to the
			// current "1.0".
			Assert.Single(patches);
			PatchInformation only = (PatchInformation)patches[0];
			Assert.Equal(DataSchemaInformation.BlankSchemaVersion, only.FromVersion);
			Assert.Equal(website.CurrentSchemaVersion, only.ToVersion);
			// Only the prefix is pinned, so whatever follows the type name in PatchClassName does
			// not matter.
			Assert.StartsWith("ZalmeLin.PatchManagement.Patches.UniWebsite.ConvertSrcToMediaFileId", only.PatchClassName);
		}

		[Fact]
		public void NewWebsiteDataSourceGetsTheCurrentSchemaVersion()
		{
			DataSourceFactory factory = new DataSourceFactory();
			EntityUtils.RestoreBuiltInEntity(factory);
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				IDataSource created = factory.CreateDataSource("UnpackedUniWebsiteDataSource", folder);
				Assert.True(((DefaultDataSource)created).Exists);

				// A second call on the same, now non-empty folder must open the stored source,
				// whose version string "1.0" parses to Version(1, 0).
				IDataSource reopened = factory.CreateDataSource("UnpackedUniWebsiteDataSource", folder);
				Assert.Equal(new System.Version(1, 0), reopened.SchemaVersionObj);
				Assert.Equal("UnpackedUniWebsiteDataSource", reopened.SchemaId);
			}
			finally
			{
				// Removed recursively even when an assert fails, so temp folders do not pile up.
				Directory.Delete(folder, true);
			}
		}
	}
}
