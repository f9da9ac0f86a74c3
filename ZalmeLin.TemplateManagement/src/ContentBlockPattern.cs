using System;
using System.Collections;
using System.Xml;
using System.IO;

using NLog;

using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.CommonUtils;

using ZalmeLin.TemplateManagement.DynamicXslt;
using ZalmeLin.TemplateManagement.Layout;

using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.TemplateManagement 
{	/// <summary> A ContentBlockPattern. </summary>
	public class ContentBlockPattern : EntityObject, IContentBlockPattern
	{
		private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(ContentBlockPattern));

		private ITemplate template;
		private string name;								/// <summary> The name. </summary>
		private string coreLayoutName; 						/// <summary> Name of the core layout. </summary>
		private string editorPageClassName;                     /// <summary> Name of the editor page class. </summary>
		private string editorControllerClassName;               /// <summary> Name of the editor controller. </summary>

		private string groupName;								/// <summary> Name of the group. </summary>
		private string supportTypeName;
		private string explicitXsltBaseName;
		private string displayName;

        private IDynamicXsltFactory dynamicXsltFactory = null; /// <summary> The dynamic XSLT factory. </summary>

        private bool managed = false;
        /// <summary> the name of the static html editor controller class </summary>
        private static readonly string StaticHtmlEditorControllerTypeName = "ZalmeLin.WebsiteManagement.ContentBlockManagement.StaticSection.StaticHtmlEditorController";

		/// <summary> The name of the core page pattern. </summary>
		public static readonly string CorePagePatternName = "page";

		/// <summary> Initializes a new instance of the ZalmeLin.TemplateManagement.ContentBlockPattern class. </summary>
		public ContentBlockPattern() : base()
		{
			
		}

		/// <summary> Type of the support. </summary>
		/// <value> The type of the support. </value>
		public Type SupportType
		{
			get 
			{
				return ReflectionUtils.RequireType(SupportTypeName);
			}
		}

		/// <summary> Name of the support type. </summary>
		/// <value> The name of the support type. </value>
		public string SupportTypeName
		{
			get 
			{
				return supportTypeName;
			}
			set 
			{
				supportTypeName = value;
			}
		}

		/// <summary> Name of the group. </summary>
		/// <value> The name of the group. </value>
		public string GroupName
		{
			get 
			{
				return groupName;
			}
			set 
			{
				groupName = value;
			}
		}

		/// <summary> Gets or sets the template. </summary>
		/// <value> The template. </value>
		[ParentEntity]
		public ITemplate Template
		{
			get 
			{
				return template;
			}
			set 
			{
				template = value;
			}
		}

		/// <summary> Gets or sets the name. </summary>
		/// <value> The name. </value>
		public string Name
		{
			get 
			{
				return name;
			}
			set 
			{
				name = value;
			}
		}

		/// <summary> Name of the core layout. </summary>
		/// <value> The name of the core layout. </value>
		public string CoreLayoutName
		{
			get 
			{
				return coreLayoutName;
			}
			set 
			{
				coreLayoutName = value;
			}
		}

		/// <summary> Name of the editor page class. </summary>
		/// <value> The name of the editor page class. </value>
		public string EditorPageClassName
		{
			get 
			{ 
				return editorPageClassName;				
			}
			set 
			{
				editorPageClassName = value;
			}
		}

		/// <summary> Name of the editor controller class. </summary>
		/// <value> The name of the editor controller class. </value>
		public string EditorControllerClassName
		{
			get 
			{
				return editorControllerClassName;
			}
			set 
			{
				editorControllerClassName = value;
			}
		}

		/// <summary> Name of the base of the XSLT. </summary>
		/// <value> The name of the base of the XSLT. </value>
		public string XsltBaseName
		{
			get 
			{
				if (!StringUtils.IsEmpty(ExplicitXsltBaseName))
				{
					return ExplicitXsltBaseName;
				}
				return Name;
			}
		}

		/// <summary> Name of the XSLT file. </summary>
		/// <value> Name of the XSLT file. </value>
		public string XsltFileName
		{
			get 
			{
				return XsltBaseName + ".xslt";
			}
		}

		/// <summary> Full pathname of the XSLT file. </summary>
		/// <value> Full pathname of the XSLT file. </value>
		public string XsltFullFileName
		{
			get 
			{
				return GetFileName(XsltFileName);
			}
		}

		/// <summary> Gets the fullname of the file. </summary>
		/// <param name="shortName">  The name of the short. </param>
		/// <returns> The full name of the file. </returns>
		protected string GetFileName(string shortName)
		{			
			Uri uri = this.Template.XsltImportResolver.ResolveUri(null, shortName);
			return FileUtils.FileNameFromUri(uri);
		}

		/// <summary> Gets a value indicating whether the content block managed. </summary>
		/// <value> true if content block managed, false if not. </value>
		public bool Managed
		{
			get 
			{
				return managed;
			}
			set 
			{
				managed = value;
			}
		}

		/// <summary> Gets a value indicating whether this object has XSLT. </summary>
		/// <value> true if this object has XSLT, false if not. </value>
		public bool HasXslt
		{
			get 
			{
				bool result = File.Exists(XsltFullFileName);
				Logger.Debug("Xslt with name {0} for pattern {1} exists = {2} ", XsltFullFileName, Name, result);
				return result;
			}
		}

		/// <summary> Gets a value indicating whether this object has support type. </summary>
		/// <value> true if this object has support type, false if not. </value>
		public bool HasSupportType
		{
			get 
			{
				return !StringUtils.IsEmpty(SupportTypeName);
			}
		}

		/// <summary> Name of the explicit XSLT base. </summary>
		/// <value> The name of the explicit XSLT base. </value>
		public string ExplicitXsltBaseName
		{
			get 
			{
				return explicitXsltBaseName;
			}
			set 
			{
				explicitXsltBaseName = value;
			}
		}

		/// <summary> Gets or sets the name of the display. </summary>
		/// <value> The name of the display. </value>
		public string DisplayName
		{
			get 
			{
				return displayName;
			}
			set 
			{
				displayName = value;
			}
		}

		/// <summary> Gets the XSLT type. </summary>
		/// <value> The XSLT type. </value>
		public PatternXsltTypes XsltType
		{
			get 
			{
				var val = this.Managed ? 1 : 0;
				val += this.CoreLayoutInformation.Side == ContentBlockSide.Server ? 2 : 0;
				return (PatternXsltTypes)val;
			}
		}

		/// <summary> The hashtable that maps a PatternXsltType to the corresponding IXsltFactory type. </summary>
		public static readonly DictionaryEntry[] xsltTypeToFactoryTypeEntries = new []
		{
			new DictionaryEntry(PatternXsltTypes.Client, typeof(ClientXsltFactory) ),
			new DictionaryEntry(PatternXsltTypes.ClientManaged, typeof(ClientManagedXsltFactory) ),
			new DictionaryEntry(PatternXsltTypes.ClientServer, typeof(ClientServerXsltFactory) ),
			new DictionaryEntry(PatternXsltTypes.ClientServerManaged, typeof(ClientServerManagedXsltFactory) ),
		};

		private static readonly Hashtable XsltTypeToFactoryType = CollectionUtils.CreateHashtable(xsltTypeToFactoryTypeEntries);

		/// <summary> Creates the content block XSLT. </summary>
		/// <param name="generationConfiguration">  Configuration for the generation. </param>
		/// <param name="proxy">			Should the pattern be generated using the proxy instead of the original. </param>
		/// <returns> The new content block XSLT. </returns>
		public string CreateContentBlockXslt(XmlElement generationConfiguration, bool proxy)
		{
			string xsltContent = this.DynamicXsltFactory.CreateXslt(generationConfiguration, proxy);
			Logger.Debug("CreateXslt {0}", xsltContent);

			return xsltContent;
		}

		/// <summary> Gets the dynamic XSLT factory. </summary>
		/// <value> The dynamic XSLT factory. </value>
		protected IDynamicXsltFactory DynamicXsltFactory
		{
			get 
			{
				if (this.dynamicXsltFactory == null)
				{
					Type factoryClass = (Type)XsltTypeToFactoryType[this.XsltType];
					this.dynamicXsltFactory = (IDynamicXsltFactory)ReflectionUtils.CreateObject(factoryClass, this);
				}

				return dynamicXsltFactory;
			}
		}

        /// <summary> Gets a value indicating whether the XSLT is dynamic. </summary>
        /// <value> true if XSLT is dynamic, false if not. </value>
        public bool IsDynamicXslt
        {
            get
            {
                return !(this.XsltType == PatternXsltTypes.Client);
            }
        }

        /// <summary> Gets the layout information. </summary>
        /// <value> Information describing the layout. </value>
        public ITemplateLayoutInformation TemplateLayoutInformation
        {
            get
            {
                return this.Template.LayoutInformation[this.name];
            }
        }

		/// <summary> Gets the core layout information. </summary>
		/// <value> The core layout information. </value>
        public ICoreLayoutInformation CoreLayoutInformation
		{
			get
			{
                return CoreLayoutInformationCollection.GetInstance()[this.CoreLayoutName];
			}
		}

		/// <summary> Gets a value indicating whether this object is editable. </summary>
		/// <value> true if this object is editable, false if not. </value>
		public bool IsEditable
		{
			get
			{
				return !StringUtils.IsEmpty(this.EditorControllerClassName) && !this.EditorControllerClassName.Equals(StaticHtmlEditorControllerTypeName);
			}
		}

		/// <summary> Gets a value indicating whether this object allow add remove. </summary>
		/// <value> true if this object allow add remove, false if not. </value>
		public bool AllowAddRemove
		{
			get
			{
				return this.CoreLayoutInformation.AllowAddRemove && this.TemplateLayoutInformation.AvaliableLocations.Count != 0;
			}
		}

		/// <summary> Calculates if the other ContentBlockPattern is compatible with this instance. </summary>
		/// <param name="other"> .</param>
		/// <returns> true if we compatible with the specified instance. </returns>
		public bool CompatibleWith(IContentBlockPattern other)
		{
			return true;
		}
	}
}
