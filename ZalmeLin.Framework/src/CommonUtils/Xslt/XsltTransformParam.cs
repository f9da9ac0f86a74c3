using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// XsltTransformParam is a wrapper for System.Xml.Xsl.XsltArgumentList.AddParam method. 
    /// </summary>
	public class XsltTransformParam: IXsltTransformArg
	{
		/// <summary>
		/// Name of the param
		/// </summary>
		private string name;
		
		/// <summary>
		/// Should have been an object, but the signature of XsltArgumentList.AddParam method
		/// is AddParam(String, String, Object) - so the last object could be: string, XPathNodeIterator, XPathNavigator or any object
		/// </summary>
		private object  value;

		/// <summary>
		/// Constructed with any object
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public XsltTransformParam(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		/// <summary>
		/// Constructed ticking on operator overriding - sometimes the 
		/// code auto generation is in C# since it related to C# issues.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public XsltTransformParam(string name, XmlDocument value)
		{
			this.name = name;
			this.value = value;
		}

		#region Implementation of IXsltTransformArg
		public void CollectInformation(XsltArgumentList args)
		{
			args.AddParam(this.name, String.Empty, this.value);
		}
		#endregion
	}
}
