/*
 * Describes an exported website: format version, creator, website name, password and the template
 * name, version, schema name and schema version. Initialize fills it from a live website and
 * writes it as the info file of a new export folder. RestoreFromFolder reads it back, and Validate
 * rejects files whose format version differs or that lack a template name.
 */
using System;
using System.Xml.Serialization;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Password;
using ZalmeLin.Framework.Relations;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement
{
	public class WebsiteExportInformation : EntityObject
	{
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (WebsiteExportInformation));
		/// <summary>
		/// Written by Initialize and required verbatim by Validate, so "1.0" and "1.00" do not
		/// match.
		/// </summary>
		public static readonly string WebsiteExportInformationVersion = "1.0";


		private string version;
		private string creatorName;
		private string websiteName;
		private Password websitePassword;
		private string templateName;
		private string templateVersion;
		private string templateSchemaName;
		private string templateSchemaVersion;


		public WebsiteExportInformation()
		{}

		public string WebsiteName
		{
			get
			{
				return websiteName;
			}
			set
			{
				websiteName = value;
			}
		}

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		public Password WebsitePassword
		{
			get
			{
				return websitePassword;
			}
			set
			{
				websitePassword = value;
			}
		}

		public string TemplateName
		{
			get
			{
				return templateName;
			}
			set
			{
				templateName = value;
			}
		}

		public string TemplateVersion
		{
			get
			{
				return templateVersion;
			}
			set
			{
				templateVersion = value;
			}
		}

		public string TemplateSchemaName
		{
			get
			{
				return templateSchemaName;
			}
			set
			{
				templateSchemaName = value;
			}
		}

		public string TemplateSchemaVersion
		{
			get
			{
				return templateSchemaVersion;
			}
			set
			{
				templateSchemaVersion = value;
			}
		}

		/// <summary>
		/// Parses templateVersion with System.Version, so null throws ArgumentNullException and
		/// text such as "abc" or a single number like "2" throws instead of returning.
		/// </summary>
		public System.Version TemplateVersionObj
		{
			get
			{
				return new System.Version(templateVersion);
			}
		}

		public System.Version TemplateSchemaVersionObj
		{
			get
			{
				return new System.Version(templateSchemaVersion);
			}
		}

		public void Validate()
		{
			Logger.Info("Validate {0}", this);

			// The version must equal "1.0" exactly and the template name must be non-empty; either
			// failure throws ValidationException with a resource key.
			if (Version != WebsiteExportInformationVersion ||
				StringUtils.IsEmpty(TemplateName))
			{
				throw new ValidationException("#invalid_file_format");
			}
		}


		public string CreatorName
		{
			get
			{
				return creatorName;
			}
			set
			{
				creatorName = value;
			}
		}

		/// <summary>
		/// The website must have a template, because its name, version and schema data are read
		/// from it. The info file is written into the target folder before the file set is
		/// returned.
		/// </summary>
		public WebsiteExportFiles Initialize(Website website, string targetFolder)
		{
			version = WebsiteExportInformationVersion;
			creatorName = FeatureSet.Features.ProductName;
			websiteName = website.Name;
			WebsitePassword = website.WebsitePassword;
			templateName = website.Template.TemplateName;
			templateVersion = website.Template.TemplateVersion;
			templateSchemaName = website.Template.TemplateSchemaName;
			templateSchemaVersion = website.Template.TemplateSchemaVersion;

			WebsiteExportFiles files = new WebsiteExportFiles(targetFolder);

			EntityDumpHelper.SaveObject(this, files.InfoFileName);

			return files;
		}

		/// <summary>
		/// Loads the fields into this instance from the folder's info file; Validate is not called
		/// here.
		/// </summary>
		public WebsiteExportFiles RestoreFromFolder(string folder)
		{
			WebsiteExportFiles files = new WebsiteExportFiles(folder);
			EntityDumpHelper.LoadObject(this, files.InfoFileName);
			return files;
		}
	}
}
