using System;
using System.IO;
using System.Reflection;
using System.Xml;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.CommonUtils.Cash
{
	/// <summary>
	/// Loads the XML documents embedded in assemblies once and keeps them by name.
	/// </summary>
	public class XmlDocumentCash
	{
		private static ObjectCash cash = new ObjectCash();

		/// <summary>
		/// The embedded document of the given resource name, loaded on the first call.
		/// </summary>
		public static XmlDocument Put(string resourceName, Assembly assembly)
		{
			string key = assembly.FullName + "|" + resourceName;
			XmlDocument document = (XmlDocument)cash[key];
			if (document == null)
			{
				document = new XmlDocument();
				using (Stream stream = FileUtils.GetAttachedFile(assembly, resourceName))
				{
					if (stream == null)
						throw new ArgumentException("Resource \"" + resourceName + "\" in assembly \"" + assembly + "\" not found.", "resourceName");
					document.Load(stream);
				}
				cash[key] = document;
			}
			return document;
		}
	}
}
