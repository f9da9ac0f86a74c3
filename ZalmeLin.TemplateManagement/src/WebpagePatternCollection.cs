/*
 * Dictionary of webpage patterns keyed by Name, loaded from a named folder under the common
 * patterns path. Load reads that folder's Patterns.xml into a collection owned by the given
 * template and records the folder's Xslt subfolder as XsltPath.
 */
using System.IO;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Framework.EntityFlow;


namespace ZalmeLin.TemplateManagement
{
    public class WebpagePatternCollection : AbstractDictionaryEntityObject, IWebpagePatternCollection
    {
        #region Props
        public string XsltPath
        {
            get { return this.xsltPath; }
        }
        #endregion

        #region Support
        /// <summary>
        /// Private, so instances come only from Load; the owner is set here, before any patterns
        /// are loaded into the collection.
        /// </summary>
        private WebpagePatternCollection(ITemplate template, string xsltPath) : base(typeof(IWebpagePattern), true)
        {
            this.SetOwner(template);
            this.xsltPath = xsltPath;
        }
        /// <summary>
        /// For collectionName 'Basic', the patterns come from Basic/Patterns.xml under the common
        /// patterns path, and XsltPath becomes Basic/Xslt there.
        /// </summary>
        public static WebpagePatternCollection Load(ITemplate template, string collectionName)
        {
            string dataPath = FileUtils.CombineFolderPath(LocationUtils.TemplateCommonPatternsPath, collectionName);
            string xsltPath = FileUtils.CombineFolderPath(dataPath, "Xslt");
            string xmlPath = Path.Combine(dataPath, "Patterns.xml");

            WebpagePatternCollection collection = new WebpagePatternCollection(template, xsltPath);
            EntityDumpHelper.LoadObject(collection, xmlPath);
            return collection;
        }

        #endregion
        #region Overrided methods

        /// <summary>
        /// The key is the pattern's Name, which the string indexer looks up.
        /// </summary>
        protected override object GetItemKey(object item)
        {
            return (((IWebpagePattern)item).Name);
        }
        #endregion

        #region Props
        public IWebpagePattern this[string name]	
        {
            get
			{
				return (IWebpagePattern) this.RequireItemByKey(name);
			}
        }

        #endregion

        #region Fields
        private string xsltPath;
        #endregion
    }
}
