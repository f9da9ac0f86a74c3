/*
 * Implements a content block pattern that stores only a name and an owning template. Most members
 * return fixed values: empty strings, false, or the Client XSLT type. As a result, the pattern
 * reports no XSLT file, no editor, no support type and no add/remove, and it never counts as
 * compatible with another pattern. Name and XsltBaseName both return the constructor's name, and
 * Template is the only member that can be changed after construction.
 */
using System;
using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// Summary description for AggregatedContentBlockPattern.cs.
	/// </summary>
	public class AggregatedContentBlockPattern : ZalmeLin.Framework.EntityFlow.EntityObject, IContentBlockPattern
	{
        /// <summary>
        /// Set once by the constructor; no member changes it, and both Name and XsltBaseName return
        /// it.
        /// </summary>
        string name;

        /// <summary>
        /// The owning template; starts as the constructor argument and is replaced only through the
        /// Template setter.
        /// </summary>
        ITemplate template;

        public AggregatedContentBlockPattern(string name, ITemplate template)
        {
            this.name = name;

            this.template = template;
        }
        
        #region IContentBlockPattern Members

        public ZalmeLin.TemplateManagement.Layout.ICoreLayoutInformation CoreLayoutInformation
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public ZalmeLin.TemplateManagement.Layout.ITemplateLayoutInformation TemplateLayoutInformation
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public string EditorPageClassName
        {
            get 
            { 
                return string.Empty; 
            }
        }

        public string EditorControllerClassName
        {
            get 
            { 
                return string.Empty; 
            }
        }

        public bool IsEditable
        {
            get 
            { 
                return false; 
            }
        }

        public bool IsDynamicXslt
        {
            get 
            { 
                return false; 
            }
        }

        public PatternXsltTypes XsltType
        {
            get 
            {  
                return PatternXsltTypes.Client; 
            }
        }

        /// <summary>
        /// Ignores both the generation configuration and the proxy flag and returns an empty string
        /// for every call.
        /// </summary>
        public string CreateContentBlockXslt(System.Xml.XmlElement generationConfiguration, bool proxy)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns false for every argument, including null and this same instance.
        /// </summary>
        public bool CompatibleWith(IContentBlockPattern other)
        {
            return false;
        }

        public bool AllowAddRemove
        {
            get
            { 
                return false; 
            }
        }
        #endregion


        #region IPattern Members
        /// <summary>
        /// Marks Template as the parent-entity relation, so the owning template is reached through
        /// this property.
        /// </summary>
        [Framework.Relations.ParentEntity]
        public ITemplate Template
        {
            get
            {
                return this.template;
            }
            set
            {
                this.template = value;
            }
        }

        public string Name
        {
            get
            { 
                return name; 
            }
        }

        public string GroupName
        {
            get
            { 
                return string.Empty; 
            }
        }


        public string DisplayName
        {
            get
            { 
                return string.Empty; 
            }
        }

        public Type SupportType
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool HasSupportType
        {
            get
            { 
                return false; 
            }
        }

        /// <summary>
        /// Returns the stored name even though HasXslt is false and XsltFileName and
        /// XsltFullFileName are empty.
        /// </summary>
        public string XsltBaseName
        {
            get 
            { 
                return this.name; 
            }
        }

        public string XsltFileName
        {
            get 
            { 
                return string.Empty; 
            }
        }

        public string XsltFullFileName
        {
            get 
            { 
                return string.Empty; 
            }
        }

        public bool HasXslt
        {
            get 
            { 
                return false; 
            }
        }
        #endregion
    }    
}
