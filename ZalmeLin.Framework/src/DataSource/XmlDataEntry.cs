/*
 * Data entry backed by an XML file at a fixed path, which hands out readers and indented UTF-8
 * writers on that file.
 */
using System.Text;
using System.IO;
using System.Xml;

using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.DataSource
{
	public class XmlDataEntry : AbstractDataEntry, IXmlDataEntry
	{
		private string filePath;

		public XmlDataEntry(string id, string filePath)
		: base(id)
		{
			this.filePath = filePath;
		}

		public XmlReader CreateReader()
		{
			// The reader owns the file stream, so closing the reader releases the file.
			FileStream fs = File.OpenRead(LocalPath);
			XmlTextReader reader = new XmlTextReader(fs);
			reader.XmlResolver = null;
			return reader;
		}

		public XmlWriter CreateWriter()
		{
			FileUtils.EnsureFileExists(LocalPath);
			// Opening the writer by path replaces any existing file content.
			XmlTextWriter writer = new XmlTextWriter(LocalPath, Encoding.UTF8);
			writer.Formatting = Formatting.Indented;

			return writer;
		}

		public override string LocalPath
		{
			get { return filePath; }
		}
	}
}
