/*
 * Reads the collection element written by XmlEntityObjectSerializer.SerializeCollection. ReadHead
 * consumes the collection start tag and the optional size and item-type elements, stopping on the
 * first item. Deserialize then reads each item element at that depth through XmlValueDeserializer,
 * using the item type from the head, and ReadTail consumes the closing tag. The capacity and
 * itemType fields hold per-read state and are reset at the start of each Deserialize call. Items
 * that deserialize to null are left out, so the result can be shorter than the written size.
 */
using System;
using System.Collections;
using System.Xml;

namespace ZalmeLin.Framework.DataFlow.XmlDataSource.Deserialize
{
    public class XmlCollectionDeserializer : AbstractXmlDeserializer
    {
        /// <summary>
        /// Initial ArrayList capacity; 4 unless the head carries a size that parses.
        /// </summary>
        private int capacity = 0;

        /// <summary>
        /// Type named in the head, passed to XmlValueDeserializer for every item; stays null when
        /// the head names none.
        /// </summary>
        private Type itemType = null;
        public ICollection Deserialize(XmlReader reader)
        {
            this.capacity = 4;
            this.itemType = null;
            this.Init(reader);
            // MoveToContent steps past a declaration, whitespace or comments to the collection
            // element.
            reader.MoveToContent();
            Logger.Debug("Start Collection Deserialize");
            this.DebugReaderState();
            if (this.ReadHead())
            {
                this.DebugReaderState();
                ArrayList result = new ArrayList(capacity);
                XmlValueDeserializer valueDeserializer = new XmlValueDeserializer();
                // Depth of the item elements; the reader falling below it means it has left the
                // collection's content.
                int depth = reader.Depth;
                do
                {
                    // The reader is now on the collection's end tag, which ReadTail consumes.
                    if (reader.Depth < depth)
                    {
                        Logger.Debug("Collection have ended. Have got {0} items.", result.Count);
                        this.ReadTail();
                        this.DebugReaderState();
                        return result;
                    }
                    // Only item-tag elements directly inside the collection are read; anything
                    // else is logged by Unhandled and passed over.
                    if ((reader.NodeType == XmlNodeType.Element) 
                        && (depth == reader.Depth) 
                        && (XmlSerializeUtils.ICollectionItemTag == reader.Name))
                    {
                        Logger.Debug("Detect item number {0}", result.Count);
                        object item = valueDeserializer.Deserialize(reader, this.itemType);
                        Logger.Debug("Have got item number {0}, {1}", result.Count, item);
                        if (item != null)
                        {
                            result.Add(item);
                        }
                        this.DebugReaderState();
                        this.SkipWhiteSpace();
                    }
                    else
                    {
                        this.Unhandled();
                    }
                }
                while (reader.Read());
                // Reached only when the input ends before the reader leaves the item depth; no
                // closing tag is consumed.
                return result;
            }
            else
            {
                // ReadHead found no item element, so the closing tag is consumed and an empty list
                // is returned.
                Logger.Debug("Detect empty collection");
                this.DebugReaderState();
                reader.ReadEndElement();
                this.DebugReaderState();
                return new ArrayList();
            }
        }
        private bool ReadHead()
        {
            // Throws XmlException when the current element is not the collection tag.
            this.reader.ReadStartElement(XmlSerializeUtils.ICollectionTag);
            this.DebugReaderState();
            // Depth of the head and item elements inside the collection.
            int startDepth = reader.Depth;
            do
            {
                if (reader.Depth < startDepth)
                {
                    Logger.Debug("Empty collection.");
                    this.DebugReaderState();
                    return false;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (startDepth == reader.Depth)
                    {
                        if (reader.Name == XmlSerializeUtils.ICollectionItemTag)
                        {
                            Logger.Debug("Detect first collection item. Head reading ended.");
                            return true;
                        }
                        if (reader.Name == XmlSerializeUtils.ICollectionTypeNameTag)
                        {
                            Logger.Debug("Detect collection item type tag");
                            // ReadString returns the element's text and leaves the reader on its
                            // end tag, which the EndElement branch later passes over. In a
                            // do-while, continue still runs the Read in the loop condition.
                            string itemTypeName = reader.ReadString();
                            this.DebugReaderState();
                            Logger.Debug("Have got item type name={0}", itemTypeName);
                            this.itemType = ZalmeLin.Framework.CommonUtils.ReflectionUtils.RequireType(itemTypeName);
                            continue;
                        }
                        if (reader.Name == XmlSerializeUtils.ICollectionSizeTag)
                        {
                            Logger.Debug("Detect collection size type tag");
                            string capacityString = reader.ReadString();
                            this.DebugReaderState();
                            try
                            {
                                // A size that fails to parse is only logged, and capacity keeps
                                // its earlier value, since the size serves only as a capacity
                                // hint.
                                this.capacity = int.Parse(capacityString);
                                Logger.Debug("Have got capacity={0}", capacity);
                            }
                            catch (Exception e)
                            {
                                Logger.WarnException("Cannot parse collection size. String size \"" + capacityString + "\"", e);
                            }
                            continue;
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    continue;
                }
                this.Unhandled();
            }
            while (reader.Read());
            // Input ended before any item appeared.
            return false;
        }
        private void ReadTail()
        {
            reader.ReadEndElement();
        }
    }
}
