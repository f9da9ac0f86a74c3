/*
 * Writes an entity as XML: the entity tag, a class-name element holding the type's full name, then
 * one element per storable property. SerializeProperty picks the layout from the declared property
 * type: text for primitives, a nested entity element, a collection element with size, item type
 * and items, four child elements for a DictionaryEntry, or XmlSerializer for anything else. These
 * layouts match what the XmlDataSource deserializers read back. With SkipDefaultProperties set,
 * properties at their default value are left out and so are not assigned on reading.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.DataFlow.XmlDataSource
{
    public class XmlEntityObjectSerializer
    {
        static private NLog.Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(XmlEntityObjectSerializer));


        private bool skipDefaultProperties = false;
        public XmlEntityObjectSerializer()
        {
        }
        public bool SkipDefaultProperties
        {
            get { return skipDefaultProperties; }
            set { skipDefaultProperties = value; }
        }
        public void Serialize(XmlWriter writer, IEntityObject entity)
        {
            writer.WriteStartElement(XmlSerializeUtils.IEntityObjectTag);
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            IPropertiesOperations operations = entity.OperationsProperties;

            // The full name is what the deserializer later hands to RequireType or CreateObject.
            writer.WriteElementString(XmlSerializeUtils.ClassNameTag, operations.EntityType.FullName);

            foreach (string propertyName in operations.StorablePropertyNames)
            {
                // Every storable property is written unless skipping is on and the property
                // reports a default value.
                if ((!this.skipDefaultProperties) || (!operations.HasDefaultValue(propertyName)))
                {
                    this.SerializeProperty(
                        writer,
                        propertyName,
                        operations.GetPropertyType(propertyName),
                        operations.GetProperty(propertyName));
                }
            }

            writer.WriteEndElement();
        }
        private void SerializeProperty(XmlWriter writer, string propertyName, Type propertyType, object value)
        {
            // A null value becomes a childless element, which the reader turns into null, an empty
            // ArrayList for collections, or an empty string for text.
            if (value == null)
            {
                writer.WriteStartElement(propertyName);
                writer.WriteEndElement();
                return;
            }
            Logger.Debug("SerializeProperty {0}, type {1}, value {2}", propertyName, propertyType, value);
            // Same primitive set as XmlValueDeserializer, whose Convert calls parse this ToString
            // text back.
            switch (propertyType.ToString())
            {
                case "System.Boolean":
                case "System.Byte":
                case "System.Char":
                case "System.Decimal":
                case "System.Double":
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.SByte":
                case "System.Single":
                case "System.String":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                    {
                        writer.WriteElementString(propertyName, value.ToString());
                        return;
                    }
            }
            // Branches on the declared type; collection items and dictionary parts are passed in
            // with their runtime types instead.
            if (typeof(IEntityObject).IsAssignableFrom(propertyType))
            {
                writer.WriteStartElement(propertyName);
                this.Serialize(writer, (IEntityObject)value);
                writer.WriteEndElement();
            }
            else if (typeof(ICollection).IsAssignableFrom(propertyType))
            {
                writer.WriteStartElement(propertyName);
                this.SerializeCollection(writer, (ICollection)value);
                writer.WriteEndElement();
            }
            else if (typeof(DictionaryEntry) == propertyType)
            {
                Logger.Debug("Serialize DictionaryEntry, propertyName {0}", propertyName);
                writer.WriteStartElement(propertyName);
                DictionaryEntry entry = (DictionaryEntry)value;
                // A null key writes only the empty wrapper element, which reads back as null.
                if (entry.Key != null)
                {
                    this.SerializeProperty(writer, "KeyType", typeof(String), entry.Key.GetType().FullName);
                    this.SerializeProperty(writer, "Key", entry.Key.GetType(), entry.Key);
                    // A null Value is recorded as System.Object with a childless Value element,
                    // which the reader's XmlSerializer branch returns as null.
                    Type valueType = (entry.Value != null) ? entry.Value.GetType() : typeof(object);
                    this.SerializeProperty(writer, "ValueType", typeof(String), valueType.FullName);
                    this.SerializeProperty(writer, "Value", valueType, entry.Value);
                }
                writer.WriteEndElement();
            }
            else
            {
                Logger.Debug("SerializeProperty {0}, type {1}, value {2}, using XmlSerializer", propertyName, propertyType, value);
                writer.WriteStartElement(propertyName);
                XmlSerializer serializer = new XmlSerializer(propertyType);
                serializer.Serialize(writer, value);
                writer.WriteEndElement();
            }
        }
        private void SerializeCollection(XmlWriter writer, ICollection values)
        {
            writer.WriteStartElement(XmlSerializeUtils.ICollectionTag);
            // The size goes first so the reader can use it as the list capacity.
            this.SerializeProperty(writer, XmlSerializeUtils.ICollectionSizeTag, typeof(Int32), values.Count);
            if (values.Count > 0)
            {
                // The first non-null item sets the item-type name. Entities and nested collections
                // are named by the interface, so the reader dispatches on the interface rather
                // than the concrete class. For example, two entity items give IEntityObject's full
                // name, and a collection holding only nulls gives System.Object.
                IEnumerator enumerator = values.GetEnumerator();
                enumerator.MoveNext();
                object item = enumerator.Current;
                while (item == null && enumerator.MoveNext())
                {
                    item = enumerator.Current;
                }
                Type commonType = null;
                if (item is IEntityObject)
                {
                    commonType = typeof(IEntityObject);
                }
                else if (item is ICollection)
                {
                    commonType = typeof(ICollection);
                }
                else
                {
                    commonType = (item != null) ? item.GetType() : typeof(object);
                }
                this.SerializeProperty(writer, XmlSerializeUtils.ICollectionTypeNameTag, typeof(String), commonType.FullName);
                foreach (object subItem in values)
                {
                    // Each item is written with its own runtime type, and a null item as a
                    // childless item element.
                    this.SerializeProperty (writer, XmlSerializeUtils.ICollectionItemTag, (subItem != null) ? subItem.GetType() : typeof(object), subItem);
                }
            }
            writer.WriteEndElement();
        }
    }

}
