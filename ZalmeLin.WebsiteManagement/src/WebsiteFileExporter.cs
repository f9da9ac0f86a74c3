/*
 * Writes a website to an archive. Store closes the product catalogue connection and records the
 * export information and template data files in the unpacked-website folder. It zips the export
 * data files with a password into a fixed temporary file and copies that file to the requested
 * name. The connection is reopened in a finally block, so it is restored even when export fails.
 */
using System.IO;
using System.Xml.Serialization;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement
{
	public class WebsiteFileExporter
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (WebsiteFileExporter));

		private Website website;
		private WebsiteExportInformation websiteInfo = new WebsiteExportInformation();

		/// <summary>
		/// Target path of the archive; when null, the archive is left only in the temporary folder.
		/// </summary>
		private string fileName;

		public void Store(Website website, string fileName)
		{
			try
			{
				this.fileName = fileName;

				if (website.ProductCatalogue != null &&
					website.ProductCatalogue.Connection != null)
				{
					website.ProductCatalogue.Connection.Close();
				}

				this.website = website;

				WebsiteExportFiles exportWebsiteFiles =
					websiteInfo.Initialize(website, LocationUtils.UnpackedWebsiteFiles.BaseFolder);

				website.Template.Files.CopyDataFilesToFolder(exportWebsiteFiles.TemplateFolder);

				ZipAndCopyResult(exportWebsiteFiles.DataFiles.FileNames);
			}
			finally
			{
				if (website != null &&
					website.ProductCatalogue != null && website.ProductCatalogue.Connection != null)
				{
					website.ProductCatalogue.Connection.Open();
				}
			}
		}

		private void ZipAndCopyResult(string[] files)
		{
			string zippedWebsite = Path.Combine(LocationUtils.TempFolder, "WebsiteSavingFiles.zip");

			if (File.Exists(zippedWebsite))
			{
				File.Delete(zippedWebsite);
			}

			using (OperationScope scope = OperationScope.CreateOrJoin(
					   ResourceMgr.GetRS(GetType(), "#saving_website")))
			{
				scope.ProgressTranslator.DontShowProgressMessages = true;

				// Every file is compressed into one archive whose password comes from
				// ZipUtils.Key.
				IFilesOperation op = new CompressFilesToZipOperation(zippedWebsite, files);

				((CompressFilesToZipOperation) op).Password = ZipUtils.Key;

				scope.Execute(op);
			}

			if (fileName != null)
			{
				// An existing file at the target path is overwritten.
				File.Copy(zippedWebsite, fileName, true);
			}
		}
	}
}
