using System;
using System.Xml;
using System.Xml.Xsl;

namespace ZalmeLin.Framework.CommonUtils.Cash
{
	/// <summary>
	/// Compiles each named stylesheet once and keeps the transform.
	/// </summary>
	public class XsltTransformCash
	{
		private static ObjectCash cash = new ObjectCash();

		/// <summary>
		/// The transform of the stylesheet of the given name, compiled on the first call with the resolver.
		/// </summary>
		public static XslTransform Put(string name, XmlDocument xslt, XmlResolver resolver)
		{
			XslTransform transform = (XslTransform)cash[name];
			if (transform == null)
			{
				transform = new XslTransform();
				transform.Load(xslt, resolver, null);
				cash[name] = transform;
			}
			return transform;
		}
	}
}
