using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Security.Policy;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// Used for very basic xslt Xml Transform
	/// </summary>
	public class XsltTransformHelper
	{
		/// <summary>
		/// Valid xml param types for the transform semantics.
		/// </summary>
		public static readonly IList xsltParamTypes = new ArrayList(new Type[] {
																				   typeof(string),
																				   typeof(bool),
																				   typeof(double),
																				   typeof(XPathNavigator),
																				   typeof(XPathNodeIterator)
																			   });
		/// <summary>
		/// Performs a simple transformation with a public parameters.
		/// </summary>
		/// <param name="xml">An xml, or null if xslt will find it.</param>
		/// <param name="styleSheet">Prepared xslt</param>
		/// <param name="resolver">XmlResolver resolver. Can be null.</param>
		/// <param name="args">List of <c>IXsltTransformArg</c></param>
		/// <returns>Trasformed data</returns>
		public static string Transform(XmlDocument xml, XmlDocument styleSheet, XmlResolver resolver, params IXsltTransformArg[] args)
		{
			XslTransform transform = new XslTransform();
			transform.Load(styleSheet, resolver, null);
			return Transform(xml, transform, resolver, args);
		}

		/// <summary>
		/// Performs a simple transformation with a public parameters.
		/// </summary>
		/// <param name="xml">XML data</param>
		/// <param name="xslt">Xslt transform to apply</param>
		/// <param name="args">Arguments for the transform</param>
		/// <returns>Trasformed data</returns>
		public static string Transform(XmlDocument xml, XslTransform xslt, params IXsltTransformArg[] args)
		{
			return Transform(xml, xslt, null, args);
		}

		/// <summary>
		/// Performs a simple transformation with a public parameters.
		/// </summary>
		/// <param name="xml">Data for import</param>
		/// <param name="xslt">XslTransform used for obtaining high compilied xslt</param>
		/// <param name="resolver">XmlResolver resolver. Can be null.</param>
		/// <param name="args">List of <c>IXsltTransformArg</c></param>
		/// <returns>Trasformed data</returns>
		public static string Transform(XmlDocument xml, XslTransform xslt, XmlResolver resolver, params IXsltTransformArg[] args)
		{
			XsltTransformer transformer = new XsltTransformer();
			transformer.Resolver = resolver;
			return transformer.Trasform(xml, xslt, args);
		}

		/// <summary>
		/// Used when a message should be composed without any usage of XmlResolver
		/// </summary>
		/// <param name="xml">Data for transformation</param>
		/// <param name="outputMethod">Method type - xml, text, or html, as defined in XSLT specifications</param>
		/// <param name="styleSheets">Task templates</param>
		/// <param name="baseFolder">Where to resolve imports</param>
		/// <returns></returns>
		public static string Transform(XmlDocument xml, string outputMethod, string[] styleSheets, string baseFolder)
		{
			XsltBuilder builder = new XsltBuilder();
			builder.UsedXslt = styleSheets;
			builder.OutputMethod = outputMethod;
			builder.Intend = true;
			XmlDocument result = builder.BuildXslt();

			XsltImportResolverBuilder resolverBuilder = new XsltImportResolverBuilder();
			resolverBuilder.AddXsltPath(baseFolder);

			return Transform(xml, result, resolverBuilder.Result);
		}

		/// <summary>
		/// Validates the fileName for validity of XSLT
		/// </summary>
		/// <param name="fileName"></param>
		public static void Validate(string fileName)
		{
			XmlDocument xslt = new XmlDocument();
			xslt.Load(fileName);

			string xsltPath = new FileInfo(fileName).Directory.FullName;

			XsltImportResolverBuilder resolverBuilder = new XsltImportResolverBuilder();
			resolverBuilder.AddXsltPath(xsltPath);
            
			Transform(DummyDoc, xslt, resolverBuilder.Result);
		}

		/// <summary>
		/// Dummy document as input for validation
		/// </summary>
		private static XmlDocument DummyDoc
		{
			get
			{
				if(dummyDoc == null)
				{
					dummyDoc = new XmlDocument();
					dummyDoc.AppendChild(dummyDoc.CreateElement("root"));
				}
				return dummyDoc;
			}
		}

		/// <summary>
		/// Used for validation
		/// </summary>
		private static XmlDocument dummyDoc = null;
	}
}
