/*
 * Builds a TemplateSet XML element that carries a website's server-side XSLT stylesheets.
 * CreateXml stores the website and a new templateSet element, then fills it. The fixed utility
 * stylesheets are read from disk through the template's import resolver. After them come the
 * transformed contents of every dynamic server page, found by walking the page tree from the root.
 * Each stylesheet becomes an Element child with name and path attributes and a CDATA XSLContent
 * child.
 */
using System;
using System.IO;

using System.Xml;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Xslt;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement;
using NLog;

namespace ZalmeLin.Integration
{
	public class WebsiteUploadXmlFactory
	{
		static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(WebsiteUploadXmlFactory));

		private Website website = null;
		private XmlElement templateSet = null;

		/// <summary>
		/// Each name is looked up on disk with the server suffix, as in "utils_server.xslt", but
		/// stored under "/utils.xslt".
		/// </summary>
		static string[] UtilsXsltNames = new string[]{"utils", "utils-cart", "utils-path", "utils-price"};
		static readonly string XsltServerSufix = "_server";
		static readonly string XsltExtension = ".xslt";

		public WebsiteUploadXmlFactory()
		{}

		private Website Website{ get { return website; } }

		/// <summary>
		/// The private helpers read the website and templateSet fields, so they only work after
		/// CreateXml has set them.
		/// </summary>
		private void AddXslt(string xsltFullName, string xsltContent, bool validate)
		{
			try
			{
				// The last path part becomes the file name; the parts before it are rejoined as
				// the directory path.
				string[] fileParts = SlashSeparatedPathUtils.BreakAParts(xsltFullName);
				string name = fileParts[fileParts.Length-1];
				string path = SlashSeparatedPathUtils.CreatePath(fileParts, 0, fileParts.Length-1);
				// Guarantees the stored path starts with the separator, even when the joined parts
				// did not.
				if(!path.StartsWith(SlashSeparatedPathUtils.Separator))
				{
					path = SlashSeparatedPathUtils.Separator + path;
				}

				// The stylesheet is written under the publish folder and validated only when debug
				// logging is on; otherwise the validate flag has no effect.
				if(Logger.IsDebugEnabled)
				{
					string relativePath = BackSlashSeparatedPathUtils.CreatePath(fileParts, 0, fileParts.Length, false);
					string fileName = Path.Combine(Website.Files.PublishFolder, relativePath);

					FileUtils.EnsureFileExists(fileName);
					FileUtils.WriteTextFile(fileName, xsltContent);
					if(validate == true)
						XsltTransformHelper.Validate(fileName);
				}

				XmlElement childElement = XmlUtils.CreateElement("Element");
				XmlUtils.AddAttributes(childElement, "name", name, "path", path);
				XmlElement xsltContentElement = XmlUtils.CreateElement("XSLContent");
				// CDATA keeps the XSLT markup as text instead of parsing it into the template
				// set's elements.
				xsltContentElement.AppendChild(xsltContentElement.OwnerDocument.CreateCDataSection(xsltContent));
				XmlUtils.AppendElement(childElement, xsltContentElement);
				XmlUtils.AppendElement(templateSet, childElement);
			}
			catch(Exception e)
			{
				// Logs the input and rethrows, so any failure aborts CreateXml.
				Logger.WarnException("AddXslt Failed", e);
				Logger.Warn("xsltFullName {0}, xsltContent {1}, validate {2}", xsltFullName, xsltContent, validate);
				throw;
			}
		}

		public XmlElement CreateXml(Website website)
		{
			this.website = website;
			templateSet = XmlUtils.CreateElement("TemplateSet");
			// Utility stylesheets are added before page stylesheets, so they come first in the
			// template set.
			AddAdditionalXslt();
			AddMainXslt();

			return templateSet;
		}

		/// <summary>
		/// Recursively checks the page itself, then every descendant.
		/// </summary>
		private void AddMainXslt(IWebpage page)
		{
			IWebpagePattern pattern = page.Pattern;

			if(pattern.IsDynamicServerPage){
				// The pattern's server XSLT path becomes the stored name and path.
				AddMainXslt(pattern.DynamicServerXsltPath, (Webpage) page);
			}

			foreach(Webpage webpage in page.Children)
			{
				AddMainXslt(webpage);
			}
		}

		private void AddMainXslt()
		{
			AddMainXslt(Website.RootPage);
		}

		private void AddAdditionalXslt()
		{
			XmlResolver resolver = Website.Template.XsltImportResolver;

			foreach(string s in UtilsXsltNames)
			{
				string xsltName = s + XsltServerSufix + XsltExtension;
				string fileName = "/" + s + XsltExtension;

				// Resolved with a null base URI, so the name is taken relative to the resolver's
				// own base.
				Uri uri = resolver.ResolveUri(null, xsltName);
				string filePath = FileUtils.FileNameFromUri(uri);

				if(File.Exists(filePath))
				{
					string content = FileUtils.ReadTextFile(filePath);
					AddXslt(fileName, content, true);
				}
				else
				{
					// A single missing utility stylesheet aborts the whole build.
					throw new FileNotFoundException("Cannot find additional server xslt.", xsltName);
				}
			}
		}

		private void AddMainXslt(string xslName, Webpage clientPage)
		{
			string transformedContent = null;
			
			try
			{
				// Content is transformed in server-page mode; failures are logged with the page
				// and rethrown.
				transformedContent = clientPage.TransformContent(GenerationTypes.ServerPage);
			}
			catch(Exception e)
			{
				Logger.WarnException("AddMainXslt Fail", e);
				Logger.Warn("xslt name {0}, webpage {1}", xslName, clientPage);
				throw;
			}

			AddXslt(xslName, transformedContent, true);
		}
	}
}
