using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// XsltTransformExtensionObject is a wrapper for System.Xml.Xsl.XsltArgumentList.AddExtensionObject method. 
    /// </summary>
	public class XsltTransformExtensionObject: IXsltTransformArg
	{
		/// <summary>
		/// Namespace Uri the extension object is registered under.
		/// </summary>
		private string namespaceUri;
		
		/// <summary>
		/// Extension object, which is delivered to namespaceUri on addition. 
		/// </summary>
		private object  value;

		/// <summary>
		/// Constructor for holding up the params on it.
		/// </summary>
		/// <param name="namespaceUri"></param>
		/// <param name="value"></param>
		public XsltTransformExtensionObject(string namespaceUri, object value)
		{
			this.namespaceUri = namespaceUri;
			this.value = value;
		}

		#region Implementation of IXsltTransformArg
		public void CollectInformation(XsltArgumentList args)
		{
			args.AddExtensionObject(namespaceUri, this.value);
		}
		#endregion
	}
}
