/*
 * Serializes entity objects to XML and restores them, either through an in-memory dump or through
 * files and streams. DumpObject and SaveObject both go through SaveObjectToStream, which writes
 * the XML declaration and hands the writer to XmlEntityObjectSerializer. The load overloads narrow
 * from file name to stream to reader and end in XmlEntityObjectDeserializer, which fills the
 * passed entity in place. The stream and reader overloads close what they are handed, so callers
 * give them up.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;

using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataFlow.XmlDataSource;
using ZalmeLin.Framework.DataFlow.XmlDataSource.Deserialize;

using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.DataFlow
{
	public class EntityDumpHelper
	{
		public static void RevertFromDumpObject(IEntityObject entity, IEntityObjectDump dump)
		{
			if (dump == null)
			{
				throw new ArgumentNullException("dump");
			}
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			XmlEntityObjectDeserializer deserializer = new XmlEntityObjectDeserializer();
			// RestoringStream throws InvalidOperationException when the dump has never been given
			// a storing stream.
			deserializer.Deserialize(dump.RestoringStream, entity);
		}

		public static IEntityObjectDump DumpObject(IEntityObject entity)
		{
			EntityObjectDump dump = new EntityObjectDump();
			// The dump keeps the text buffer under this writer, and that buffer's content is what
			// RevertFromDumpObject later reads.
			SaveObjectToStream(entity, dump.CreateStoringStream());

			return dump;
		}

		static void SaveObjectToStream(IEntityObject entity, XmlWriter xmlWriter)
		{
			SaveObjectToStream(entity, xmlWriter, false);
		}

		static void SaveObjectToStream(IEntityObject entity, XmlWriter xmlWriter, bool skipDefaultProperties)
		{
			// The declaration is written as a processing instruction named xml, so it comes first
			// in the output.
			xmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");

			XmlEntityObjectSerializer serializer = new XmlEntityObjectSerializer();
			serializer.SkipDefaultProperties = skipDefaultProperties;
			serializer.Serialize(xmlWriter, entity);
		}

		public static void SaveObject(IEntityObject entity, string fileName, bool skipDefaultProperties)
		{
			FileUtils.EnsureFileExists(fileName);
			// FileMode.Create truncates any existing file, so a save fully replaces earlier
			// content.
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
			{
				XmlTextWriter xmlTextWriter = new XmlTextWriter(fileStream, Encoding.UTF8);
				try
				{
					xmlTextWriter.Formatting = System.Xml.Formatting.Indented;

					SaveObjectToStream(entity, xmlTextWriter, skipDefaultProperties);
				}
				finally
				{
					xmlTextWriter.Close();
				}
			}
		}
		public static void SaveObject(IEntityObject entity, string fileName)
		{
			SaveObject(entity, fileName, false);
		}

		public static void LoadObject(IEntityObject entity, string fileName)
		{
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				LoadObject(entity, fileStream, false);
			}
		}

		public static void LoadObject(IEntityObject entity, Stream fileStream)
		{
			LoadObject(entity, fileStream, false);
		}
		public static void LoadObject(IEntityObject entity, Stream fileStream, bool ignoreError)
		{
			try
			{
				XmlTextReader reader = new XmlTextReader(fileStream);
				// With no resolver, external resources referenced by the document are not fetched
				// while reading.
				reader.XmlResolver = null;
				LoadObject(entity, reader, ignoreError);
			}
			finally
			{
				// The caller's stream is closed even on failure; the file overload's using block
				// then disposes it a second time.
				fileStream.Close();
			}
		}

		public static void LoadObject(IEntityObject entity, XmlTextReader reader, bool ignoreError)
		{
			try
			{
				XmlEntityObjectDeserializer deserializer = new XmlEntityObjectDeserializer();
				// Only this path can set IgnoreError to true; every other overload passes false.
				deserializer.IgnoreError = ignoreError;
				
				deserializer.Deserialize(reader, entity);
			}
			finally
			{
				reader.Close();
			}
		}
	}
}
