/*
 * Produces a page by merging the XSLT files of the used content block and webpage patterns, plus
 * any explicit XSLT fragments, into one stylesheet. That stylesheet is then applied to the page
 * data with the template's import resolver. Explicit fragments build up across Generate calls
 * until Reset clears them, and the constructor calls Reset so the list starts empty.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Xsl;

using NLog;

using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.TemplateManagement.DynamicXslt;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Xslt;


using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.TemplateManagement 
{
	public class PageGenerator : IPageGenerator
	{
		public static readonly string StyleSheetName = "xsl:stylesheet";

		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(PageGenerator));

		private ITemplate template;
		private ArrayList explicitTransformations = new ArrayList();

		public PageGenerator(ITemplate template)
		{
			this.template = template;
			this.Reset();
		}

		public void Reset()
		{
			this.explicitTransformations.Clear();	
		}


		private IContentBlockPatternCollection ContentBlockPatterns 
		{
			get 
			{
				return template.ContentBlockPatterns;
			}
		}

		private IWebpagePatternCollection WebpagePatterns 
		{
			get 
			{
				return template.WebpagePatterns;
			}
		}

		private XmlResolver XsltImportResolver 
		{
			get 
			{
				return template.XsltImportResolver;
			}
		}
		

		public void AddExplicitTransformation(XmlNode xsltFragment)
		{
			this.explicitTransformations.Add(xsltFragment);
		}

		/// <summary>
		/// The string is parsed into an XSLT element when it is added, not later during Generate.
		/// </summary>
		public void AddExplicitTransformation(string xsltFragment)
		{
			var theParsedXsltFragment = XsltBuildHelper.CreateXsltElement(xsltFragment);
			this.AddExplicitTransformation(theParsedXsltFragment);
		}

		public string Generate(XmlDocument data, IList usedContentBlockPatterns, IList usedWebpagePatterns, GenerationTypes generationType)
		{
			try 
			{
				ArrayList usedXslt = new ArrayList(usedContentBlockPatterns.Count + usedWebpagePatterns.Count + 1);

				// Content
				foreach (string patternName in usedContentBlockPatterns) 
				{
					IContentBlockPattern pattern = this.ContentBlockPatterns[patternName];
					// A content block pattern adds nothing to the list when it has no XSLT file or
					// its XSLT is dynamic; only static pattern files are passed on by name.
					if (!pattern.HasXslt)
					{
						Logger.Debug("Pattern {0} has no xslt", pattern.Name);
						continue;
					}

					if (pattern.IsDynamicXslt)
					{
						Logger.Debug("Pattern {0} has dynamic xslt", pattern.Name);
						continue;						
					}
                    
					Logger.Debug("Add Pattern xslt {0}", pattern.XsltFileName);
					usedXslt.Add(pattern.XsltFileName);
				}

				foreach (string patternName in usedWebpagePatterns)
				{
					var pattern = this.WebpagePatterns[patternName];

					// Draft generation of the core page pattern uses page_static.xslt instead of
					// the pattern's own file. Empty template generation uses the proxy XSLT when
					// the pattern has one, and every other case uses the pattern's XSLT file. For
					// example, an EmptyTemplate run on the core page pattern that has a proxy
					// takes the proxy branch.
					if (generationType == GenerationTypes.Draft && patternName == WebpagePattern.CorePagePatternName)
					{
						usedXslt.Add("page_static.xslt");
					}
					else if (generationType == GenerationTypes.EmptyTemplate && pattern.HasProxyXslt)
					{
						Logger.Debug("Pattern {0} use proxy", pattern.Name);
						usedXslt.Add(pattern.ProxyXsltFileName);					
					}
					else
					{
						Logger.Debug("Pattern {0} use original xslt", pattern.Name);
						usedXslt.Add(pattern.XsltFileName);
					}
				}

				XsltBuilder xsltBuilder = new XsltBuilder();
				xsltBuilder.UsedXslt = usedXslt;
				// Empty templates are built as fragments; every other generation type is built as
				// complete HTML.
				xsltBuilder.DocumentType = generationType == GenerationTypes.EmptyTemplate ? DocumentType.Fragment : DocumentType.CompleteHtml;
				xsltBuilder.OutputMethod = "xml";

				foreach (XmlNode explicitTransformation in this.explicitTransformations)
				{
					xsltBuilder.AddExplicitTransformation(explicitTransformation);
				}

				XmlDocument xsltDoc = xsltBuilder.BuildXslt();
			
				Logger.Debug("Xslt Document Before {0}", xsltDoc.InnerXml);
				Logger.Debug("Xml Data  {0}", data.InnerXml);

				// The transform receives the template's XsltImportResolver, the same resolver a
				// content block pattern uses to turn an XSLT file name into a full path.
				return XsltTransformHelper.Transform(data, xsltDoc, this.XsltImportResolver);
			}
			catch (Exception ex) 
			{
				// Failures are logged, then rethrown with their original stack trace.
				Logger.ErrorException("Generate fail.", ex);
				throw;
			}
		}
	}
}
