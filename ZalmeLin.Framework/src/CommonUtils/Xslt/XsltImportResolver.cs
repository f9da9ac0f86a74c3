using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// XmlResolver, allowing to resolve including of the style sheets.
	/// Allows overriding any style sheet with the given contents, using CustomXsltParameters mechanism.
	/// </summary>
	public class XsltImportResolver : XmlUrlResolver
	{
		/// <summary>
		/// Logger of the resolver.
		/// </summary>
		private static NLog.Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(XsltImportResolver));

		/// <summary>
		/// Equals to http://override/ - used as base Uri in case of overriding the Xslts
		/// </summary>
		private static Uri OverrideUriBase = new Uri("http://override/");

		/// <summary>
		/// Event for bridging the server uri to local uri
		/// </summary>
		public event ResolveRelativeUriEventHandler ResolveRelativeUri;

		/// <summary>
		/// localFolderName - Physical local path on disk to choose the xslts.
		/// </summary>
		private string[] xsltPaths;

		/// <summary>
		/// overrideXslt - hash table of additional uri's, and substitute style sheets with given names.
		/// </summary>
		private Hashtable overrideXslt;

		/// <summary>
		/// Default constructor, creates the hash for overriding
		/// </summary>
		/// <param name="xsltPaths">Physical disk path for file names</param>
		public XsltImportResolver(string[] xsltPaths) : this(xsltPaths, new Hashtable())
		{
		}

		/// <summary>
		/// Another constructor, receiving the style sheets, which can override server problems
		/// </summary>
		/// <param name="xsltPaths">Physical disk path for file names</param>
		/// <param name="overrideXslt">hash table of additional uri's, and substitute style sheets with given names.</param>
		public XsltImportResolver(string[] xsltPaths, Hashtable overrideXslt)
		{
			this.xsltPaths = xsltPaths;
			this.overrideXslt = overrideXslt;
		}

		/// <summary>
		/// Called when XslTransform.Load is called and try to load sub-uris.
		/// Because the overrideXlst uris are not really uris, because they are 
		/// absolute windows paths. 
		/// </summary>
		/// <param name="absoluteUri"></param>
		/// <param name="role"></param>
		/// <param name="ofObjectToReturn"></param>
		/// <returns></returns>
		public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
		{
			string uriRelative = OverrideUriBase.MakeRelative(absoluteUri);
			Logger.Debug("GetEntity, relative is: {0}, absolute is {1}", uriRelative, absoluteUri.ToString());

			if (overrideXslt.Contains(uriRelative))
			{
				string xslt = (string) overrideXslt[uriRelative];
				Logger.Debug("GetEntity case override {0}", xslt);
				byte[] buffer = Encoding.UTF8.GetBytes(xslt);
				return new MemoryStream(buffer);
			}
			else
			{
				string fileName = Files.FileUtils.FileNameFromUri(absoluteUri);
				using(FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					Logger.Debug("GetEntity case override {0}", fileName);
					char[] buffer = new char[stream.Length];
					StreamReader reader = new StreamReader(stream, Encoding.GetEncoding(28591), false);
					int charsRead = reader.Read(buffer, 0, buffer.Length);
					reader.Close();
					MemoryStream result = new MemoryStream(buffer.Length);
					StreamWriter sr = new StreamWriter(result, Encoding.GetEncoding(28591));
					sr.Write(buffer, 0, charsRead);
					sr.Flush();
					result.Seek(0,SeekOrigin.Begin);
					return result;
				}
			}
		}
		
		/// <summary>
		/// Get the full absolute filename using case sensitive search of
		/// file in list of folders
		/// Instead of simple System.IO.File.Exists, which treats
		/// readme.html as readMe.html file. 
		/// </summary>
		/// <param name="relativeUri"></param>
		/// <returns></returns>
		private string GetFileName(string relativeUri)
		{
			relativeUri = relativeUri.Replace(Uri.SchemeDelimiter, Path.DirectorySeparatorChar.ToString());
			string resultPath = relativeUri;
			for(int i = 0; i < xsltPaths.Length; ++i)
			{
				string basePath = xsltPaths[i];
				resultPath = Path.Combine(basePath, relativeUri);
				if (File.Exists(resultPath))
				{
					return resultPath;
				}
			}
			return resultPath;
		}

		/// <summary>
		/// ResolveUri, where the base path is null, huge problems.
		/// </summary>
		/// <param name="baseUri"></param>
		/// <param name="relativeUri"></param>
		/// <returns></returns>
		public override Uri ResolveUri(Uri baseUri, string relativeUri)
		{
			if (null == baseUri)
			{
				if (overrideXslt.ContainsKey(relativeUri))
				{
					Logger.Debug("ResolveUri: case override {0}", relativeUri);
					return new Uri(OverrideUriBase, relativeUri);
				}
				if (ResolveRelativeUri != null)
				{
					ResolveRelativeUriEventArgs args = new ResolveRelativeUriEventArgs(relativeUri);
					ResolveRelativeUri(this, args);
					relativeUri = args.RelativeUri;
				}
				Uri resultUri;
				try
				{
					Logger.Debug("Try case relativeUri is absolute.");
					resultUri = new Uri(relativeUri);
				}
				catch(UriFormatException)
				{
					Logger.Debug("ResolveUri: case relative: {0}", relativeUri);
					resultUri = Files.FileUtils.UriFromFileName(GetFileName(relativeUri));
				}
				return resultUri;
			}
			Logger.Debug("ResolveUri: case 2 parts {0}, {1}", baseUri.ToString(), relativeUri);
			return new Uri(baseUri, relativeUri);	
		}
	}
}
