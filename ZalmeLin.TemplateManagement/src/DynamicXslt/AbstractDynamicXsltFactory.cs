/*
 * Builds a dynamic XSLT stylesheet from a content block pattern. CreateXslt sets up a shared
 * import resolver with the template's XSLT folder plus a built-in override for the common
 * convertor, and loads the pattern's stylesheet. It then hands that stylesheet to the subclass's
 * ApplyTransformAlgorithm. The subclass calls Transform one or more times with built-in
 * stylesheets, each loaded from an assembly resource. Transform relies on the argument and
 * resolver fields that CreateXslt sets, so it only works during a CreateXslt call.
 */
using System.Xml;
using System.Xml.Xsl;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Cash;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Xslt;
using ZalmeLin.Framework.CommonUtils;
using NLog;


namespace ZalmeLin.TemplateManagement.DynamicXslt
{
	public abstract class AbstractDynamicXsltFactory : IDynamicXsltFactory
	{
		public static readonly string ConvertorCommonXsltFileName = "convertor-common.xslt";
		public static readonly string BuildInXsltBase = "ZalmeLin.TemplateManagement.DynamicXslt.";

		private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof (AbstractDynamicXsltFactory));
		private IContentBlockPattern pattern;

		/// <summary>
		/// Static, so every factory instance uses the same builder, and each CreateXslt call resets
		/// it.
		/// </summary>
		private static XsltImportResolverBuilder SharedBuilder = new XsltImportResolverBuilder();

		public AbstractDynamicXsltFactory(IContentBlockPattern pattern)
		{
			this.pattern = pattern;
		}

		public IContentBlockPattern ContentBlockPattern
		{
			get { return pattern; }
		}

		public string CreateXslt(XmlElement generationConfiguration, bool proxy)
		{
			// The generation configuration reaches every transform as the "cfg" parameter, a
			// node-set selecting the root of its navigator.
			transformArguments = new IXsltTransformArg[] {new XsltTransformParam("cfg", generationConfiguration.CreateNavigator().Select("/"))};
			Logger.Debug("GenerationConfiguration is {0}", generationConfiguration.OuterXml);

			SharedBuilder.Reset();
			SharedBuilder.AddXsltPath(ContentBlockPattern.Template.Files.XsltFolderName);
			// Imports of the common convertor resolve to the embedded copy rather than to a file
			// in the template folder.
			AddBuildInOverride(ConvertorCommonXsltFileName);

			XmlDocument pattenStyleSheet = new XmlDocument();
			pattenStyleSheet.Load(ContentBlockPattern.XsltFullFileName);

			// Taken only after the path and override have been added, so the resolver includes
			// both.
			xmlResolver = SharedBuilder.Result;


			string result = ApplyTransformAlgorithm(pattenStyleSheet, proxy);
			Logger.Debug("Create Xslt Result {0}", result);
			return result;
		}

		private void AddBuildInOverride(string xsltName)
		{
			SharedBuilder.AddOverride(xsltName, FileUtils.RequireAttachedFile(typeof (AbstractDynamicXsltFactory), BuildInXsltBase + xsltName));
		}

		private XslTransform GetBuildInStyleSheet(string xsltName)
		{
			string resourceName = BuildInXsltBase + xsltName;
			// The resource name is the cache key for both the parsed document and the compiled
			// transform.
			return XsltTransformCash.Put(resourceName, XmlDocumentCash.Put(resourceName, GetType().Assembly), xmlResolver);
		}

		protected string Transform(XmlDocument data, string styleSheetName)
		{
			// Uses the resolver and "cfg" argument from the current CreateXslt call.
			string result = XsltTransformHelper.Transform(data, GetBuildInStyleSheet(styleSheetName), xmlResolver, transformArguments);
			Logger.Debug("Transform {0}, result xslt is {1}", styleSheetName, result);
			return result;
		}

		/// <summary>
		/// Null until CreateXslt sets both.
		/// </summary>
		private IXsltTransformArg[] transformArguments = null;
		private XmlResolver xmlResolver = null;

		protected abstract string ApplyTransformAlgorithm(XmlDocument patternStyleSheet, bool proxy);
	}
}
