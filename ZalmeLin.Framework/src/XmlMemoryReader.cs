/*
 * Reads and writes entity properties as XML child elements of an in-memory element or document.
 * Reading uses the element itself or the document's root. Writing appends a new element to the
 * given element or, for a document, uses its root, creating it when missing. Each storable
 * property maps to an element named after it and is converted through ObjectUtils.
 */
using System.Reflection;
using System.Xml;

using NLog;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Reader to/from Xml node held in memory
	/// </summary>
	public class XmlMemoryReader : AbstractReader
	{
		XmlNode targetNode;

		public XmlMemoryReader(XmlElement element)
		{
			targetNode = element;
			if (targetNode == null) 
			{
				throw new System.NullReferenceException("Element in \"" + this + "\", cannot be null.");	
			}
		}

		public XmlMemoryReader(XmlDocument document)
		{
			targetNode = document;
			if (targetNode == null) 
			{
				throw new System.NullReferenceException("Document in \"" + this + "\", cannot be null.");	
			}
		}

		public XmlElement GetXmlForReading()
		{
			// A document without a root element yields null here and throws below.
			XmlElement element = (targetNode is XmlElement) ?
	                (XmlElement)targetNode : ((XmlDocument)targetNode).DocumentElement;
			if (element == null)
			{
				throw new System.NullReferenceException("Cannot read from null element.");
			}
			return element;
		}

		public XmlElement GetXmlForWriting(string rootElementName)
		{
			if (targetNode is XmlElement)
			{
				XmlElement newEntity = XmlUtils.CreateElement(rootElementName);
				XmlUtils.AppendElement((XmlElement)targetNode, newEntity);
				// The appended node is returned by reading back the element's last child.
				return (XmlElement)((XmlElement)targetNode).LastChild;
			}
			else
			{
				XmlDocument doc = (XmlDocument)targetNode;
				if (doc.DocumentElement == null)
				{
					// ImportNode gives the created element this document as its owner before it is
					// appended as root. An existing root is reused, not replaced.
					doc.AppendChild(doc.ImportNode(XmlUtils.CreateElement(rootElementName), true));
				}
				return doc.DocumentElement;
			}
		}

		public override void ReadData(IEntity target)
		{
			ReadData(GetXmlForReading(), target);
		}

		protected virtual void ReadData(XmlElement source, IEntity target)
		{
			if (source == null)
			{
				return;
			}
			foreach (string propertyName in target.StorablePropertiesNames)
			{
				object container;
				PropertyInfo property;
				
				target.FindPropertyOrThrow(propertyName, out property, out container);
				// GetElementsByTagName searches all descendants in document order, so the first
				// match may sit inside a nested element rather than be a direct child.
				XmlNodeList propertyElements = source.GetElementsByTagName(propertyName);
				XmlElement propertyElement = propertyElements.Count > 0 ? (XmlElement)propertyElements.Item(0) : null;
				// A missing element resets the property to its captured default instead of leaving
				// its current value.
				target.SetProperty(propertyName, (propertyElement!=null)?
					ConvertValueToProperty(property, propertyElement) : target.GetDefaultValue(propertyName));
			}
		}

		/// <summary>
		/// store object to container
		/// </summary>
		/// <param name="source"></param>
		public override void WriteData(IEntity source)
		{
			WriteData(GetXmlForWriting(ObjectUtils.GetEntityRootElementName(source)), source);
		}

		protected virtual void WriteData(XmlElement target, IEntity source)
		{
			foreach(string propertyName  in source.StorablePropertiesNames)
			{
				object value = source.GetProperty(propertyName);
				// ShouldBeWritten, from the base reader, decides which properties are left out.
				if (ShouldBeWritten(source, propertyName, value))
				{
					PropertyInfo property;
					object container;
					source.FindPropertyOrThrow(propertyName, out property, out container);
					XmlUtils.AppendElement(target, (XmlElement)ConvertPropertyToValue(property, value));
				}
			}
		}

		protected static object ConvertPropertyToValue(PropertyInfo property, object value)
		{
			return ObjectUtils.ConvertPropertyValueToXmlElement(value, property);
		}

		protected static object ConvertValueToProperty(PropertyInfo property, object value)
		{
			return ObjectUtils.ConvertXmlElementToParameterValue((XmlElement)value, property);
		}
	}
}
