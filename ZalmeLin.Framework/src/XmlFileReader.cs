/*
 * Maps an entity's storable properties to child elements of an XML file's root element. Reading
 * looks up one child per property and falls back to the entity's default value. Writing reloads
 * the file, replaces each property's elements and saves the whole document back.
 */
using System.IO;
using System.Xml;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Implementation of IDataReader for Xml stream. The implementation is simple, since it keep all fields in memory.
	/// Each ReadData method just read all fields at once.
	/// </summary>
	public class XmlFileReader : AbstractReader
    {
        private string targetNodeName = null;
		private object fileName = null;
        private XmlElement element = null;

        /// <summary>
        /// Construktor.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="targetNode"></param>
        public XmlFileReader (string fileName, string targetNode) : base()
        {
            this.fileName = fileName;
            this.targetNodeName = targetNode;
			this.element = null;
        }

        public string FileName
        {
            get
            {
                return (string)fileName;
            }
        }

        public string TargetNodeName
        {
            get
            {
                return targetNodeName;
            }
        }

        public XmlElement Element
        {
            get
            {
                // Each access reloads the file when it exists and a target node name is set,
                // returning its root element; otherwise it returns the element from the last
                // successful load, or null before any.
                if (File.Exists(FileName)
                    && ObjectUtils.NotEmpty(TargetNodeName))
                {
                    XmlDocument doc = CommonUtils.XmlUtils.LoadDocument(FileName);

                    element = doc.DocumentElement;
                }
                return element;
            }
        }


        /// <summary>
        /// Reads the target node of the file into the entity
        /// </summary>
        public override void ReadData(IEntity target) 
        {
			ReadData(Element, target);
        }

		protected virtual void ReadData(XmlElement source, IEntity target)
		{
			// A null element, as when there is no file, leaves the entity untouched.
			if (source == null)
			{
				return;
			}
			object value;
			System.Reflection.PropertyInfo property;
			foreach (string propName in target.StorablePropertiesNames) 
			{
				target.FindPropertyOrThrow (propName, out property, out value);

				string elName = GetColumnName(propName);
				// The XmlElement indexer returns the first child element with that name, or null.
				XmlElement el = source[elName];
				// A missing element resets the property to the entity's default value instead of
				// keeping its current value.
				target.SetProperty(propName, el != null ? ConvertValueToProperty (property, el) : target.GetDefaultValue(propName));
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="source"></param>
		public override void WriteData(IEntity source)
		{
            XmlDocument document = CommonUtils.XmlUtils.LoadDocument(FileName);

			XmlElement target = document.DocumentElement;
			if (target == null)
			{
                target = CommonUtils.XmlUtils.CreateElement(document.DocumentElement, TargetNodeName);
			}

            this.WriteData(target, source);

            CommonUtils.XmlUtils.SaveDocument(document, FileName);
		}

		protected virtual void WriteData(XmlElement target, IEntity source)
		{
			foreach (string propName in source.StorablePropertiesNames) 
			{
				object value = source.GetProperty(propName);

				string elName = GetColumnName(propName);
				// The indexer finds only the first match, so the loop removes every element with
				// this name before a new one is appended.
				while (target[elName] != null)
				{
					target.RemoveChild(target[elName]);
				}

				// When ShouldBeWritten returns false, the old element has still been removed, so
				// the property disappears from the file.
				if (ShouldBeWritten (source, propName, value))
				{
					object owner;
					System.Reflection.PropertyInfo property;
					source.FindPropertyOrThrow (propName, out property, out owner);

					// ConvertPropertyToValue must yield an XmlElement, otherwise this cast throws.
					CommonUtils.XmlUtils.AppendElement (target, (XmlElement) ConvertPropertyToValue (property, value));
				}
			}
		}

		protected static object ConvertPropertyToValue(System.Reflection.PropertyInfo property, object value)
		{
            return ObjectUtils.ConvertPropertyValueToXmlElement(value, property);
		}

		protected static object ConvertValueToProperty(System.Reflection.PropertyInfo property, object value)
		{
            return ObjectUtils.ConvertXmlElementToParameterValue((XmlElement)value, property);
		}

	}
}
