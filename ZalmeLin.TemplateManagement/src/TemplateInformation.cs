/*
 * Carries a template's name, version, schema name and version, colour schema information and CSS
 * text as an entity object; Template2.CreateTemplateInformation fills it and
 * Template2.ApplyTemplateInfo restores colours and CSS from it.
 */
using System.Resources;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.SchemeModel;
using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.TemplateManagement
{
	public class TemplateInformation : EntityObject
	{
		string			  templateName;
		string			  templateVersion;
		string			  templateSchemaName;
		string			  templateSchemaVersion;
		ColourSchemaInformation colourSchemaInformation;
		/// <summary>
		/// Starts as an empty string rather than null, so the parameterless and five-argument
		/// constructors leave CssText empty; only the six-argument constructor sets it.
		/// </summary>
		string                  cssText            = string.Empty;
		
        /// <summary>
        /// Leaves every field other than cssText null.
        /// </summary>
        public TemplateInformation()
        {}
        
		/// <summary>
		/// Leaves CssText empty; ApplyTemplateInfo then passes that empty text to Scheme2 when the
		/// current style scheme is a Scheme2.
		/// </summary>
		public TemplateInformation(string templateName, 
			string templateVersion, 
			string templateSchemaName,
			string templateSchemaVersion,
			ColourSchemaInformation colourSchemaInformation)
		{
			this.templateName              = templateName;
			this.templateVersion           = templateVersion;
			this.templateSchemaName        = templateSchemaName;
			this.templateSchemaVersion     = templateSchemaVersion;
			this.colourSchemaInformation   = colourSchemaInformation;
		}

		public TemplateInformation(string templateName, 
			string templateVersion, 
			string templateSchemaName,
			string templateSchemaVersion,
			ColourSchemaInformation colourSchemaInformation,
            string cssText)
		{
			this.templateName              = templateName;
			this.templateVersion           = templateVersion;
			this.templateSchemaName        = templateSchemaName;
			this.templateSchemaVersion     = templateSchemaVersion;
			this.colourSchemaInformation   = colourSchemaInformation;
			this.cssText		           = cssText;
		}

		public string TemplateSchemaName
		{
			get{return templateSchemaName;}
			set{templateSchemaName = value;}
		}

		public string TemplateSchemaVersion
		{
			get{return templateSchemaVersion;}
			set{templateSchemaVersion = value;}
		}

		public string TemplateName
		{
			get{return templateName;}
			set{templateName = value;}
		}

		public string TemplateVersion
		{
			get{return templateVersion;}
			set{templateVersion = value;}
		}

		public ColourSchemaInformation ColourSchemaInformation
		{
			get{return colourSchemaInformation;}
			set{colourSchemaInformation = value;}
		}

		public string CssText
		{
			get{return cssText;}
			set{cssText = value;}
		}
	}
}
