/*
 * Reads an entity element written by XmlEntityObjectSerializer.Serialize. ReadHead consumes the
 * entity start tag and the class-name element, DeserializerEntityContent assigns each storable
 * property found among the child elements through OperationsProperties, and ReadTail consumes the
 * end tag. One Deserialize overload fills an existing entity after comparing its type with the
 * class name; the other creates the entity from the class name by reflection. Read-only complex
 * properties are filled in place by a nested deserializer, and every other property gets a fresh
 * value from XmlValueDeserializer.
 */
using System;
using System.Xml;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.DataFlow.XmlDataSource.Deserialize
{
    public class XmlEntityObjectDeserializer : AbstractXmlDeserializer
    {
        /// <summary>
        /// When true, a class-name mismatch or a null read-only complex property does not throw,
        /// and reading carries on.
        /// </summary>
        private bool ignoreError = false;

        public bool IgnoreError
        {
            get { return this.ignoreError; }
            set { this.ignoreError = value; }
        }
        private IEntityObject entity = null;
        private string className = null;
        public void Deserialize(XmlReader reader, IEntityObject entity)
        {
            this.className = null;
            this.entity = entity;
            this.ignoreError = ignoreError;
            this.Init(reader);
            this.ReadHead();
            Type type = CommonUtils.ReflectionUtils.RequireType(this.className);
            // An exact type match is required; a mismatch throws unless IgnoreError is set, in
            // which case the content is still read into the given entity by property name.
            if (!type.Equals(entity.OperationsProperties.EntityType) && !ignoreError)
            {
                throw new UnexpectedTypeException(entity.OperationsProperties.EntityType, type);
            }
            this.DeserializerEntityContent();
            this.ReadTail();
        }
        private void DeserializerEntityContent()
        {
            XmlValueDeserializer valueDeserializer = new XmlValueDeserializer();
            // Depth of the property elements, which sit beside the class-name element.
            int startDepth = this.reader.Depth;

            do
            {
                // The reader has left the property level and is on the entity's end tag, which
                // ReadTail consumes.
                if (this.reader.Depth < startDepth)
                {
                    this.DebugReaderState();
                    return;
                }
                // Elements whose names are not storable properties of this entity are logged by
                // Unhandled and not read.
                if ((this.reader.NodeType == XmlNodeType.Element)
                    && (startDepth == this.reader.Depth)
                    && entity.OperationsProperties.HasProperty(reader.Name)
                    && entity.OperationsProperties.IsStorable(reader.Name))
                {
                    string propertyName = this.reader.Name;
                    Type valueType = this.entity.OperationsProperties.GetPropertyType(propertyName);
                    Logger.Debug("Detect property {0}, type {1}", reader.Name, valueType.FullName);
                    this.DebugReaderState();
                    // A read-only complex property cannot be replaced, so its existing child
                    // entity is filled in place.
                    if (this.entity.OperationsProperties.IsReadOnly(propertyName) &&
                        !this.entity.OperationsProperties.IsSimple(propertyName))
                    {
                        IEntityObject childEntity = this.entity.OperationsProperties.GetComplexProperty(propertyName);
                        if (childEntity == null  && !ignoreError)
                        {
                            throw new NullReferenceException(
                                "Complex property \"" + propertyName + "\" in \"" +
                                this.entity.OperationsProperties.EntityType +
                                "\" cannot be null, because it is storable and get only.");
                        }
                        if (childEntity != null)
                        {
                            // Steps past the property tag so the nested ReadHead finds the entity
                            // tag.
                            this.reader.ReadStartElement();
                            new XmlEntityObjectDeserializer().Deserialize(this.reader, childEntity);
                        }
                    }
                    else
                    {
                        // An empty element can give null here, which SetProperty then receives.
                        object value = valueDeserializer.Deserialize(this.reader, valueType);
                        this.entity.OperationsProperties.SetProperty(propertyName, value);
                        Logger.Debug("Have got {0}={1}", propertyName, value);
                    }
                    this.SkipWhiteSpace();
                    this.DebugReaderState();
                }
                else
                {
                    this.Unhandled();
                }
            }
            while (this.reader.Read());
        }

        public IEntityObject Deserialize(XmlReader reader)
        {
            this.className = null;
            this.entity = null;
            this.Init(reader);
            this.ReadHead();
            // The object is built from the class name read in the head and must implement
            // IEntityObject.
            this.entity = (IEntityObject)CommonUtils.ReflectionUtils.CreateObject(className, typeof(IEntityObject));
            this.DeserializerEntityContent();
            this.ReadTail();
            return this.entity;
        }
        private void ReadHead()
        {
            // ReadStartElement throws XmlException when the first element is not the entity tag.
            // ReadElementString then requires the next element to be named class-name, returns its
            // text and moves past its end tag.
            this.reader.MoveToContent();
            this.reader.ReadStartElement(XmlSerializeUtils.IEntityObjectTag);

            this.className = reader.ReadElementString("class-name");
        }
        private void ReadTail()
        {
            this.reader.ReadEndElement();
        }
    }
}
