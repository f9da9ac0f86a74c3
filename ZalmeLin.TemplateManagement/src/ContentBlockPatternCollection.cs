using System.IO;
using NLog;

using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.DynamicXslt;

namespace ZalmeLin.TemplateManagement 
{	/// <summary> The strongly typed collection of content block pattern objects. </summary>
	public class ContentBlockPatternCollection : AbstractDictionaryEntityObject, IContentBlockPatternCollection
	{
        private string xsltPath;

        private ContentBlockPatternCollection(ITemplate template, string xsltPath)
            : base(typeof(IContentBlockPattern), true)
        {
            SetOwner(template);
            this.xsltPath = xsltPath;
        }

        public static ContentBlockPatternCollection Load(ITemplate template, string collectionName)
        {
            var patternsPath = FileUtils.CombineFolderPath(LocationUtils.TemplateCommonPatternsPath, collectionName);
            var xsltPath = FileUtils.CombineFolderPath(patternsPath, "Xslt");
            var patternsDescriptor = Path.Combine(patternsPath, "Patterns.xml");

            ContentBlockPatternCollection result = new ContentBlockPatternCollection(template, xsltPath);
            EntityDumpHelper.LoadObject(result, patternsDescriptor);

            return result;
        }

		/// <param name="item">.</param>
		/// <summary> Gets an item key. </summary>
		protected override object GetItemKey(object item)
		{
			return ((IContentBlockPattern)item).Name;
		}

		/// <summary> Indexer to provide strongly typed access. </summary>
		/// <value> .</value>
		public IContentBlockPattern this[string name]
		{
			get
			{
				return (IContentBlockPattern)this.RequireItemByKey(name);
			}
        }

        /// <summary> Gets the patterns path. </summary>
        /// <value> The patterns path. </value>
        public string XsltPath
        {
            get
            {
                return this.xsltPath;
            }
        }

        /// <summary> Removes the pattern described by pattern. </summary>
        /// <param name="pattern"> The pattern. </param>
        public void Remove(IContentBlockPattern pattern)
        {
            this.InternalRemove(pattern);
        }

        /// <summary> Creates an aggregated pattern. </summary>
        /// <param name="name"> The name. </param>
        /// <returns> The new aggregated pattern. </returns>
        public IContentBlockPattern CreateAggregatedPattern(string name)
        {
            return new AggregatedContentBlockPattern(name, (Template2)GetOwner());
        }
	}
}
