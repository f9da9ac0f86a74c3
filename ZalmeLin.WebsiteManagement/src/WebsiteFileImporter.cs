/*
 * Unpacks an exported website archive into the shared unpacked-website folder and rebuilds a
 * Website from it. The constructor unpacks at once and then reads the export information from that
 * same folder, so an importer is ready for Validate or Restore as soon as it exists. Restore
 * installs the archived template from the unpacked files, loads the site, and saves it again only
 * when its template identity differs from the exported one.
 */
using System;
using ZalmeLin.TemplateManagement;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;


namespace ZalmeLin.WebsiteManagement
{
	public class WebsiteFileImporter
	{	
		private readonly String fileName;
		private WebsiteExportFiles decompressFiles;
		private readonly String decompressFolder;
		private WebsiteExportInformation decompressInfo;
		
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(WebsiteFileImporter));
		
		public WebsiteFileImporter(String fileName)
		{	
			this.fileName = fileName;
			this.decompressFolder = LocationUtils.UnpackedWebsiteFiles.BaseFolder;
		
			// This call must come before RestoreFromFolder below, which reads the files it writes
			// into decompressFolder.
			DecompressFile();
			
			this.decompressInfo = new WebsiteExportInformation();
			decompressFiles = (WebsiteExportFiles) decompressInfo.RestoreFromFolder(decompressFolder);
		}

		private void DecompressFile()
		{
			using (OperationScope ctx = OperationScope.CreateOrJoin(ResourceMgr.GetRS(this.GetType(), "#opening_website")))
			{
				// The work runs inside a new or joined operation scope with per-step progress text
				// hidden, and the archive is opened with ZipUtils.Key as its password.
				ctx.ProgressTranslator.DontShowProgressMessages = true;
				DecompressFilesFromZipOperation os = new DecompressFilesFromZipOperation(fileName, decompressFolder);
				os.Password = ZipUtils.Key;
				ctx.Execute(os);
			}
		}


		public Website Restore()
		{
			ITemplateManager templateManager = TemplateManager.GetInstance();

			templateManager.CheckAndInstallUnpackedTemplate(LocationUtils.UnpackedWebsiteFiles);
			
			Website website = WebsiteManager.Instance.ReadUnpackedUniWebsite();
			
			// A mismatch in any of the four values (name, version, schema name, schema version)
			// rewrites the site through Save, and when all four match the site is returned
			// unsaved.
			if (website.Template.TemplateName != decompressInfo.TemplateName ||
				website.Template.TemplateVersionObj != decompressInfo.TemplateVersionObj ||
				website.Template.TemplateSchemaName != decompressInfo.TemplateSchemaName ||
				website.Template.TemplateSchemaVersion != decompressInfo.TemplateSchemaVersion)
			{
				website.Save();
			}
			return website;
		}

		public void Validate()
		{
			decompressInfo.Validate();
		}
	}
}
