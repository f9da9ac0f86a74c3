/*
 * Holds one serialized entity as in-memory XML text. CreateStoringStream starts a new text buffer
 * and returns a writer onto it, and RestoringStream reads that text back.
 */
using System;
using System.IO;
using System.Xml;

namespace ZalmeLin.Framework.DataFlow
{
	public class EntityObjectDump : IEntityObjectDump
	{
		private StringWriter stringWriter = null;

		public EntityObjectDump()
		{
		}

		public XmlWriter CreateStoringStream()
		{
			// Each call replaces the buffer, discarding any earlier dump.
			stringWriter = new StringWriter();
			XmlWriter writer = new XmlTextWriter(stringWriter);

			return writer;
		}

		public XmlReader RestoringStream
		{
			get
			{
				if (!HasDump)
				{
					throw new InvalidOperationException("Dump is empty.");
				}

				string xml = stringWriter.ToString();

				// A new reader over the current text is built on each access, so one dump can be
				// restored repeatedly.
				return new XmlTextReader(new StringReader(xml));
			}
		}

		public bool HasDump
		{
			get { return stringWriter != null; }
		}

		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is EntityObjectDump))
			{
				return false;
			}
			EntityObjectDump that = (EntityObjectDump)obj;
			// Two dumps without a buffer compare equal, because both sides reduce to null.
			return string.Equals( this.HasDump ? this.stringWriter.ToString() : null, that.HasDump ? that.stringWriter.ToString() : null );
		}

		public override int GetHashCode()
		{
			return HasDump ? this.stringWriter.ToString().GetHashCode() : 0; 
		}
	}
}
