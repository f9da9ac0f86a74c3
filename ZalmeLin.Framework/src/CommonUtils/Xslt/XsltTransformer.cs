using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Security.Policy;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// Xslt Wrapper, used for performing the xml transformations.
	/// </summary>
	public class XsltTransformer
	{
		/// <summary>
		/// Resolver could be overriden when the Xslt contucts are used.
		/// </summary>
		private XmlResolver resolver = null;

		/// <summary>
		/// Gets the assigned resolver.
		/// <seealso cref="XsltImportResolver"/>
		/// </summary>
		public XmlResolver Resolver
		{
			get
			{
				return resolver;
			}
			set
			{
				resolver = value;
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public XsltTransformer()
		{
			InitializeStreamOutput();
		}

		/// <summary>
		/// Specifies the string writer to use when the transformation is performed.
		/// </summary>
		/// <param name="xmlWriterType"></param>
		public void InitializeWriterOutput(Type xmlWriterType)
		{
			this.isStreamOutput = false;
			this.xmlWriterType = xmlWriterType;
		}

		/// <summary>
		/// Specifies that the internal output class should be desided.
		/// </summary>
		public void InitializeStreamOutput()
		{
			this.isStreamOutput = true;
			this.xmlWriterType = null;
		}

		/// <summary>
		/// If true, output stream type should be selected instead of output write type.
		/// </summary>
		private bool isStreamOutput;

		/// <summary>
		/// Used on output.
		/// </summary>
		private Type xmlWriterType;

		/// <summary>
		/// Writes into the stream the trasformed results of theXslTransform object passed on second parameter.
		/// </summary>
		/// <param name="xml">XML data</param>
		/// <param name="transform">Xslt transform to apply</param>
		/// <param name="args">Arguments for the transform</param>
		/// <returns>Trasformed data</returns>
		public string Trasform(XmlDocument xml, XslTransform transform, params IXsltTransformArg[] args)
		{
			using(MemoryStream stream = new MemoryStream())
			{
				XsltArgumentList xsltArgs = new XsltArgumentList();
				if (args != null && args.Length > 0)
				{
					foreach(IXsltTransformArg arg in args)
					{
						arg.CollectInformation(xsltArgs);
					}
				}

				if (isStreamOutput)
				{
					transform.Transform(xml, xsltArgs, new StreamWriter(stream, Encoding.UTF8), resolver);
				}
				else
				{
					XmlWriter writer = (XmlWriter)Activator.CreateInstance(xmlWriterType, new object[] {stream, Encoding.UTF8});
					transform.Transform(xml, xsltArgs, writer, resolver);
				}
				stream.Seek(0, SeekOrigin.Begin);
				StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
				return streamReader.ReadToEnd();
			}
		}
	}
}
