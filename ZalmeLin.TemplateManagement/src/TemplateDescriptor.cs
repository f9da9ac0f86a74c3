using System;
using System.Drawing;
using System.Xml.Serialization;

using NLog;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.TemplateScheme;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.TemplateManagement 
{	/// <summary>
	/// Describes a template.
	/// </summary>
	public partial class TemplateDescriptor : EntityObject, ITemplateDescriptor
	{
		public static readonly string WebpageFactoryClassName = "ZalmeLin.WebsiteManagement.WebsiteBuilder.WebpageFactory";

		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TemplateDescriptor));

		private string templateName = string.Empty;
		private string templateVersion = string.Empty;
		private int menuLevel = 0;
		private string category = string.Empty;
		/// <summary> The image preview. </summary>
		private Image imagePreview = null;
		/// <summary> The files. </summary>
		private TemplateFiles files = null;
		private string templateSchemaName = string.Empty;
		private string templateSchemaVersion = string.Empty;

		/// <summary> Finalizes this object. </summary>
		~TemplateDescriptor()
		{
			this.Dispose();
		}

        [XmlIgnore]
		public string TemplateName
		{
			get
			{
				return this.templateName;
			}
			set
			{
				this.templateName = value;
			}
		}

        [XmlIgnore]
		public string TemplateVersion
		{
			get
			{
				return this.templateVersion;
			}
			set
			{
				this.templateVersion = value;
			}
		}

        [XmlIgnore]
        public string TemplateSchemaName
        {
            get
            {
                return this.templateSchemaName;
            }
            set
            {
                this.templateSchemaName = value;
            }
        }

        [XmlIgnore]
        public string TemplateSchemaVersion
        {
            get
            {
                return this.templateSchemaVersion;
            }
            set
            {
                templateSchemaVersion = value;
            }
        }

        public string Name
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

        public string Version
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

        public string SchemaName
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
        
        public string SchemaVersion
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

        public Version TemplateVersionObj
        {
            get
            {
                return VersionUtils.GetVersionByString(this.TemplateVersion);
            }
        }

        public Version TemplateSchemaVersionObj
        {
            get
            {
                return VersionUtils.GetVersionByString(templateSchemaVersion);
            }
        }

        public int MenuLevel
        {
            get
            {
                return this.menuLevel;
            }
            set
            {
                if (value < 2)
                {
                    value = 2;
                }

                this.menuLevel = value;
            }
        }

        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        public Image Preview
        {
            get
            {
                if (this.imagePreview == null)
                {
                    this.imagePreview = this.GetPreviewImage();
                }

                return this.imagePreview;
            }
        }

        public TemplateFiles Files
        {
            get
            {
                if (this.files == null)
                {
                    this.files = this.CreateTemplateFiles();
                }

                return this.files;
            }
        }

        /// <summary> Creates the files of the template; a described template has none. </summary>
        protected virtual TemplateFiles CreateTemplateFiles()
        {
            return null;
        }

        /// <summary> Reads the preview image; a described template has none. </summary>
        protected virtual Image GetPreviewImage()
        {
            return null;
        }

        /// <summary> Determines if we compatible with the specified instance. </summary>
        /// <param name="other"> .</param>
        /// <returns> true if we compatible, false if not. </returns>
        public bool CompatibleWith(ITemplateDescriptor other)
        {
            return true;
        }

        /// <summary> Dispose this object. </summary>
        public virtual void Dispose()
        {
            if (this.imagePreview != null)
            {
                this.imagePreview.Dispose();
                this.imagePreview = null;
            }

            if (this.files != null)
            {
                this.files = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary> Compare to. </summary>
        /// <param name="obj"> .</param>
        /// <returns> . </returns>
        public virtual int CompareTo(object obj)
        {
            ITemplateDescriptor first = null;
            int result = -1;
            if (obj is ITemplateDescriptor)
            {
                first = (ITemplateDescriptor)obj;

                result = String.Compare(this.TemplateName, first.TemplateName, true);
                if (result == 0)
                {
                    result = TemplateVersionObj.CompareTo(first.TemplateVersionObj);
                }
            }

            return result;
        }

        /// <summary> Compare to. </summary>
        /// <param name="template1"> The first template.</param>
        /// <param name="template2"> The second template.</param>
        /// <returns> . </returns>
        public static int CompareTo(ITemplateDescriptor template1, ITemplateDescriptor template2)
        {
            int result = -1;
            if ((String.Compare(template1.TemplateName, template2.TemplateName, true) == 0) && (String.Compare(template1.TemplateSchemaName, template2.TemplateSchemaName, true) == 0))
            {
                result = template1.TemplateSchemaVersionObj.CompareTo(template2.TemplateSchemaVersionObj);

                if (result == 0)
                {
                    result = template1.TemplateVersionObj.CompareTo(template2.TemplateVersionObj);                
                }
            }

            return result;
        }

        /// <summary> Determines whether this can be apply the specified TemplateDescriptor. </summary>
        /// <param name="TemplateDescriptor"> The TemplateDescriptor to apply.</param>
        /// <returns> true if this can be apply the specified TemplateDescriptor, false if not. </returns>
        public bool CanApply(ITemplateDescriptor TemplateDescriptor)
        {
            bool result = false;
            result = this.CanApply(TemplateDescriptor.TemplateSchemaName, TemplateDescriptor.TemplateSchemaVersion);
            return result;
        }

        /// <summary> Determines whether this can be apply the specified Template Descriptor. </summary>
        /// <param name="schemaName">  Name of the schema.</param>
        /// <param name="shemaVersion">  The shema version.</param>
        /// <returns> true if this can be apply the specified Template Descriptor, false if not. </returns>
        public bool CanApply(string schemaName, string shemaVersion)
        {
            bool result = false;
            result = CanApply(this.TemplateSchemaName, this.TemplateSchemaVersion, schemaName, shemaVersion);
            return result;
        }

        /// <summary> Determines whether this can be apply the specified Template Descriptor. </summary>
        /// <param name="Template1SchemaName">  Name of the template 1 schema.</param>
        /// <param name="Template1ShemaVersion">  The template 1 shema version.</param>
        /// <param name="Template2SchemaName">  Name of the template 2 schema.</param>
        /// <param name="Template2ShemaVersion">  The template 2 shema version.</param>
        private static bool CanApply(string Template1SchemaName, string Template1ShemaVersion, string Template2SchemaName, string Template2ShemaVersion)
        {
            int result = -1;
            try
            {
                result = String.Compare(Template1SchemaName, Template2SchemaName, true);
                if ((result == 0) && (!Template1ShemaVersion.Equals(string.Empty)) && (!Template2ShemaVersion.Equals(string.Empty)))
                {
                    result = new Version (Template1ShemaVersion).CompareTo(new Version (Template2ShemaVersion));
                }
            }
            catch
            {
            }

            return result == 0;
        }
	}
}
