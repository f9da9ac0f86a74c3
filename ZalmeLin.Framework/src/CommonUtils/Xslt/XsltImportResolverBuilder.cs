using System;
using System.Collections;
using System.IO;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// Builds the XsltImport resolver, which later will be passed to the XslTransform class.
	/// </summary>
	public class XsltImportResolverBuilder
	{
		/// <summary>
		/// Logger of the builder.
		/// </summary>
		private static NLog.Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(XsltImportResolverBuilder));

		/// <summary>
		/// xsltPaths - Physical path's on disk to choose the xslts.
		/// </summary>
		private ArrayList xsltPaths = new ArrayList();

		/// <summary>
		/// overrideUris -hash table of additional uri's, and substitute style sheets with given names.
		/// </summary>
		private Hashtable overrideUris = new Hashtable();

		/// <summary>
		/// Constructor, also resets the dictionaries, used for composing it.
		/// </summary>
		public XsltImportResolverBuilder()
		{
			Reset();
		}

		/// <summary>
		/// Resets the dictionaries, used for composing the XsltImportResolver
		/// </summary>
		public void Reset()
		{
			xsltPaths.Clear();
			overrideUris.Clear();
		}

		/// <summary>
		/// Adds xslt path, where the file will be looked up against.
		/// </summary>
		/// <param name="path"></param>
		public void AddXsltPath(String path) 
		{
			xsltPaths.Insert(xsltPaths.Count, path);
		}

		/// <summary>
		/// Add override for xslt. 
		/// </summary>
		/// <param name="uri">Name of the file to override</param>
		/// <param name="xslt">Contents of the file to override.</param>
		public void AddOverride(string uri, string xslt)
		{
			overrideUris.Add(uri, xslt);
		}

		/// <summary>
		/// Add override for xslt from stream. 
		/// </summary>
		/// <param name="uri">Name of the file to override</param>
		/// <param name="stream">Contents of the file to override.</param>
		public void AddOverride(string uri, Stream stream)
		{
			using(StreamReader reader = new StreamReader(stream))
			{
				AddOverride(uri, reader.ReadToEnd());
			}
		}

		/// <summary>
		/// Gets the resulting class to use as XmlResolver for XslTransform.Load methods.
		/// </summary>
		public XsltImportResolver Result
		{
			get 
			{
				Logger.Debug("Build XsltImportResolver. UriBase {0}, ", CollectionUtils.ToString(overrideUris));
				return new XsltImportResolver((string[])xsltPaths.ToArray(typeof(string)), this.overrideUris);
			}
		}

	}
}
