/*
 * Turns the content of one XML element into a value of a requested Type, following the layouts
 * that XmlEntityObjectSerializer.SerializeProperty writes. Primitive types, picked by full type
 * name, are parsed from the element text with Convert. IEntityObject and ICollection types step
 * inside the element and hand off to the entity and collection deserializers. DictionaryEntry is
 * read as four child elements in order, and any other type goes to XmlSerializer. An empty element
 * gives null, or an empty ArrayList for collections.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.DataFlow.XmlDataSource.Deserialize
{
    public class XmlValueDeserializer : AbstractXmlDeserializer
    {
        /// <summary>
        /// Used for the parts of a DictionaryEntry: an empty element is consumed by one Read and
        /// gives null; otherwise the value is read and its end tag consumed by ReadEndElement.
        /// </summary>
        protected object Deserialize(
            XmlReader reader, Type valueType, bool readEndElement)
        {
            this.Init(reader);
            reader.MoveToContent();
            if (reader.IsEmptyElement)
            {
                if (readEndElement)
                {
                    reader.Read();
                    return null;
                }
            }
            object result = Deserialize(reader, valueType);
            if (readEndElement)
            {
                reader.ReadEndElement();
            }
            return result;
        }
        public object Deserialize(
            XmlReader reader, Type valueType)
        {
            this.Init(reader);
            reader.MoveToContent();
            // Matching is by exact full name, so enums, nullable types and other structs fall
            // through to the later branches.
            switch (valueType.ToString())
            {
                // An empty element reaches these conversions as an empty string: String returns it
                // as is, while the numeric, Char and Boolean conversions throw FormatException.
                case "System.Boolean":
                    return Convert.ToBoolean(ReadStringData());
                case "System.Byte":
                    return Convert.ToByte(ReadStringData());
                case "System.Char":
                    return Convert.ToChar(ReadStringData());
                case "System.Decimal":
                    return Convert.ToDecimal(ReadStringData());
                case "System.Double":
                    return Convert.ToDouble(ReadStringData());
                case "System.Int16":
                    return Convert.ToInt16(ReadStringData());
                case "System.Int32":
                    return Convert.ToInt32(ReadStringData());
                case "System.Int64":
                    return Convert.ToInt64(ReadStringData());
                case "System.SByte":
                    return Convert.ToSByte(ReadStringData());
                case "System.Single":
                    return Convert.ToSingle(ReadStringData());
                case "System.String":
                    return Convert.ToString(ReadStringData());
                case "System.UInt16":
                    return Convert.ToUInt16(ReadStringData());
                case "System.UInt32":
                    return Convert.ToUInt32(ReadStringData());
                case "System.UInt64":
                    return Convert.ToUInt64(ReadStringData());
            }
            if (typeof(IEntityObject).IsAssignableFrom(valueType))
            {
                if (reader.IsEmptyElement)
                {
                    return null;
                }
                // Steps inside the property element so the entity deserializer starts on the
                // entity tag.
                reader.ReadStartElement();

                IEntityObject entity = new XmlEntityObjectDeserializer().Deserialize(reader);
                return entity;
            }
            else if (typeof(ICollection).IsAssignableFrom(valueType))
            {
                if (reader.IsEmptyElement)
                {
                    return new ArrayList();
                }
                reader.ReadStartElement();
            
                ICollection result = new XmlCollectionDeserializer().Deserialize(reader);
                return result;
            }
            else if (typeof(DictionaryEntry) == valueType)
            {
                if (reader.IsEmptyElement)
                {
                    return null;
                }
                DictionaryEntry result = new DictionaryEntry();
                reader.ReadStartElement();
                // Each part is read by the three-argument overload, which consumes the part's end
                // tag and leaves the reader on the next part.
                string keyTypeString = (string)this.Deserialize(reader, typeof(string), true);
                Type keyType = ZalmeLin.Framework.CommonUtils.ReflectionUtils.RequireType(keyTypeString);
                result.Key = this.Deserialize(reader, keyType, true);

                string valueTypeString = (string)this.Deserialize(reader, typeof(string), true);
                Type entryValueType = ZalmeLin.Framework.CommonUtils.ReflectionUtils.RequireType(valueTypeString);
                result.Value = this.Deserialize(reader, entryValueType, true);
                return result;
            }
            else
            {
                if (reader.IsEmptyElement)
                {
                    return null;
                }
                reader.ReadStartElement();
                // XmlSerializer reads the root element for valueType that the serializer wrote
                // inside the property element.
                XmlSerializer serializer = new XmlSerializer(valueType);
                object result = serializer.Deserialize(reader);
                return result;
            }
        }
        private string ReadStringData()
        {
            // An empty element gives string.Empty without moving the reader; otherwise ReadString
            // leaves the reader on the end tag.
            if (reader.IsEmptyElement)
            {
                return string.Empty;
            }
            string result = reader.ReadString();
            return result;
        }
    }
}
