using System.Xml;

namespace ZalmeLin.Framework
{

	/// <summary>
	/// Implementation of IDataReader for Xml stream
	/// </summary>
	public class EntityXmlReader : AbstractReader
	{

		private AbstractReader aggregateReader;

        /// <summary>
        /// Construktor.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="targetNode"></param>
		public EntityXmlReader(string fileName, string targetNode)
		{
			aggregateReader = new XmlFileReader(fileName, targetNode);
		}

		public EntityXmlReader(XmlElement element)
		{
			aggregateReader = new XmlMemoryReader(element);
		}

		public EntityXmlReader(XmlDocument document)
		{
			aggregateReader = new XmlMemoryReader(document);
		}

		/// <summary>
		/// Delegate to the inner reader
		/// </summary>
		public override void ReadData(IEntity target)
		{
			aggregateReader.ReadData(target);
		}


		/// <summary>
		/// Delegate to the inner reader
		/// </summary>
		/// <param name="source"></param>
		public override void WriteData(IEntity source)
		{
			aggregateReader.WriteData(source);
		}

		protected override void AfterIsTemporaryStorageChanged()
		{
			base.AfterIsTemporaryStorageChanged ();
			aggregateReader.IsTemporaryStorage = IsTemporaryStorage;
		}

	}
}
