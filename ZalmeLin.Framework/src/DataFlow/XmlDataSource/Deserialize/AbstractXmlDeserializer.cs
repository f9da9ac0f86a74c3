/*
 * Base class for the forward-only XML readers. It holds the XmlReader that Init stores and offers
 * helpers that log nodes a subclass did not handle, step past whitespace and comments, skip
 * subtrees and dump the reader state. Every instance helper reads the reader field, so Init must
 * be called before any of them.
 */
using System;
using System.Xml;

namespace ZalmeLin.Framework.DataFlow.XmlDataSource.Deserialize
{
	public class AbstractXmlDeserializer
	{
		/// <summary>
		/// Static, so all subclasses write through this one logger.
		/// </summary>
		protected static NLog.Logger Logger = CommonUtils.LogUtils.GetDisabledLoggerFor(typeof(AbstractXmlDeserializer));

		protected XmlReader reader;

        /// <summary>
        /// Indents with one dash per depth level: depth 3 with "Start element x" logs "Unhandled
        /// ---Start element x", with param used as format arguments.
        /// </summary>
        static protected void Unhandled(int depth, string message, params object[] param)
        {
            Logger.Warn("Unhandled " + new string('-', depth) + message, param);
        }
        protected void Unhandled(string message, params object[] param)
        {
			Unhandled(
				reader.Depth,
				message,
				param);
        }
        /// <summary>
        /// Describes the current node in a form chosen by its node type; whitespace nodes are
        /// passed over without logging.
        /// </summary>
        protected void Unhandled()
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Attribute:
                    Unhandled("Attribute {0} = {1}", reader.Name, reader.Value);
					break;
                case XmlNodeType.Element:
                    Unhandled("Start element {0}", reader.Name);
					break;
				case XmlNodeType.EndElement:
					Unhandled("End element {0}", reader.Name);
					break;
                case XmlNodeType.Text:
                    Unhandled("Text {0}", reader.Value);
					break;
                case XmlNodeType.CDATA:
                    Unhandled("<![CDATA[{0}]]>", reader.Value);
					break;
                case XmlNodeType.ProcessingInstruction:
                    Unhandled("<?{0} {1}?>", reader.Name, reader.Value);
					break;
                case XmlNodeType.Comment:
                    Unhandled("<!--{0}-->", reader.Value);
					break;
                case XmlNodeType.XmlDeclaration:
                    Unhandled("<?xml version='1.0'?>", reader.Value);
					break;
                case XmlNodeType.Document:
                    Unhandled("Document");
					break;
                case XmlNodeType.DocumentType:
                    Unhandled("<!DOCTYPE {0} [{1}]", reader.Name, reader.Value);
					break;
                case XmlNodeType.EntityReference:
                    Unhandled("Entity Reference {0}", reader.Name);
					break;
                case XmlNodeType.Whitespace:
					break;
                default:
                    Unhandled("Node Type {0}", reader.NodeType );
					break;
            }
        }
		protected void Init(XmlReader reader)
		{
			this.reader = reader;
		}
		/// <summary>
		/// Calls Skip until the reader is no deeper than minDepth; a minDepth of 0 is rejected with
		/// ArgumentException.
		/// </summary>
		protected void SkipSubtree(int minDepth)
		{
			if (minDepth == 0)
			{
				throw new ArgumentException("minDepth cannot be null", "minDepth");

			}
			while (reader.Depth > minDepth)
			{
				reader.Skip();
			}
		}
        protected void DebugReaderState()
        {
            Logger.Debug("Reder State is nodeType {0:g}, depth {1}, name {2}, value {3}",
                reader.NodeType, reader.Depth, reader.Name, reader.Value);
        }
		/// <summary>
		/// Stops on the first node that is neither whitespace nor a comment, or when Read reports
		/// the end of input; significant whitespace is not skipped.
		/// </summary>
		protected void SkipWhiteSpace()
		{
			while ((reader.NodeType == XmlNodeType.Whitespace)
				|| (reader.NodeType == XmlNodeType.Comment))
			{
                if (!reader.Read())
                {
                    return;
                }
			}
		}
	}
}
