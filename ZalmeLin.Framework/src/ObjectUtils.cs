/*
 * Static helpers that turn typed values, entity objects and collections into XML elements and
 * back, and that handle strings, paths, data tables and list controls for the rest of the
 * framework. XML conversion works by type dispatch. ConvertValueToXmlElement and
 * ConvertXmlElementToValue test the declared type in the same order: XmlElement, collection,
 * entity, then Parse-able primitives, string, DateTime, Type and enum. GetDefaultValue follows
 * that order to fill in values whose element is absent. Entities are saved and loaded by wrapping
 * an XML document or element in an EntityXmlReader and calling the entity's Write or Read. The two
 * lazily built type lookup tables and the MainForm reference are static state shared by every
 * caller.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Text;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework
{
	public class ObjectUtils 
	{
		
		#region global const

		/// <summary>
		/// Returned by GetCompanyName and so becomes a segment of both registry paths built at the
		/// end of the class.
		/// </summary>
		public const string COMPANY_NAME = "ExampleVendor";
		public const string VERSION = "1.0";

		public const string LOG_EXT = "log";

		public static readonly string DIR_SEPARATOR = Path.DirectorySeparatorChar.ToString();
	    public const string REGISTRY_SOFTWARE_PATH = "Software";

		/// <summary>
		/// Each collection member is written as an element with this tag, and the tag is also
		/// passed on as the value name for error messages when reading.
		/// </summary>
		private static readonly string CollectionItemTagName = "Item";
		/// <summary>
		/// Carries the member's full type name for non-entity collection items, so the reader can
		/// call Type.GetType on it to choose the element type.
		/// </summary>
		private static readonly string CollectionItemClassNameAttributeName = "className";

		/// <summary>
		/// Equals the TimeSpan tick length (100 ns per tick), so a fraction of a day converts to
		/// ticks as days * 24 * 60 * 60 * (10000 * 1000).
		/// </summary>
		public static readonly int TicksPerMillisecond = 10000;
		public static readonly string ParseMethodName = "Parse";
		public static readonly string ToStringMethodName = "ToString";

		/// <summary>
		/// Holds the assembly-qualified type name of a written entity, so the reader can build the
		/// concrete class even when the declared type is an interface.
		/// </summary>
		private static readonly string EnitityQualifiedClassNameAttributeName = "enitityQualifiedClassName";
		/// <summary>
		/// Used both as a name for GetInterface lookups and as a name for Type.GetType, so the
		/// conversion code recognises the entity interface without a compile-time reference in the
		/// checks.
		/// </summary>
		private static readonly string IEntityTypeName = "ZalmeLin.Framework.IEntity";

		#endregion

		/// <summary>
		/// Backing field of MainForm; static, so one form reference is shared by the whole process.
		/// </summary>
		protected static Form mainForm = null;

		/// <summary>
		/// Types whose values are written with ToString() and read back through a static
		/// Parse(string) found by reflection; unlike the numeric list it includes bool.
		/// </summary>
		private static readonly Type[] parsableTypesList = new Type[]
		{
			typeof(bool),
			typeof(byte),
			typeof(sbyte),
			typeof(decimal),
			typeof(double),
			typeof(float),
			typeof(int),
			typeof(uint),
			typeof(long),
			typeof(ulong),
			typeof(short),
			typeof(ushort)
		};
		/// <summary>
		/// Built from parsableTypesList on the first IsParseableType call and reused afterwards.
		/// </summary>
		private static Hashtable parsableTypes = null;

		/// <summary>
		/// Used only by GetDefaultValue, which produces a zero of the exact type by calling
		/// Parse("0").
		/// </summary>
		private static readonly Type[] numericTypesList = new Type[]
		{
			typeof(byte),
			typeof(sbyte),
			typeof(decimal),
			typeof(double),
			typeof(float),
			typeof(int),
			typeof(uint),
			typeof(long),
			typeof(ulong),
			typeof(short),
			typeof(ushort)
		};
		private static Hashtable numericTypes = null;

		public static string PROGRAMMTITLE
		{
			get
			{
				// Looks up the application name resource keyed "#application_name" for this class
				// on every get.
				return ResourceMgr.GetRS(typeof(ObjectUtils), "#application_name");
			}
		}



		public static Stream GetAttachedFile(Type callerType, string fileName)
		{
			// fileName must be the full manifest resource name in the caller's assembly;
			// GetManifestResourceStream returns null when no such resource exists.
			return callerType.Assembly.GetManifestResourceStream(fileName);
		}


		public static Attribute GetPropertyAttributeByType(PropertyInfo property, Type attributeType)
		{
			// Compares exact runtime types, so an attribute derived from attributeType is not
			// returned; the first exact match wins and null means none was found.
			foreach (Attribute attr in Attribute.GetCustomAttributes(property))
			{
				if (attr.GetType() == attributeType)
				{
					return attr;
				}
			}

			return null;
		}


		public static string GetEntityFileName(IEntity entity)
		{
			// The bin folder and the short runtime type name are joined as they are, so a Settings
			// entity maps to "<bin folder>Settings.xml" and two entity types with the same short
			// name share one file.
			return LocationUtils.ApplicationBinFolder + entity.GetType().Name + ".xml";
		}
		

		public static void SaveEntityToFile(IEntity entity)
		{
			SaveEntityToFile(entity, GetEntityFileName(entity));
		}


		public static void SaveEntityToFile(IEntity entity, string fileName)
		{
			// A document holding only an empty root named after the entity type is saved first,
			// overwriting any existing file, because the reader below is constructed from that
			// file path and root name; the entity's Write then fills it through the reader.
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement(GetEntityRootElementName(entity)));
			doc.Save(fileName);
			
			using (EntityXmlReader reader = new EntityXmlReader(fileName, GetEntityRootElementName(entity)))
			{
					entity.Write(reader);
			}
		}

		/// <summary>
		/// Short type name without namespace, the same name used for the entity's file name.
		/// </summary>
		public static string GetEntityRootElementName(IEntity entity)
		{
			return entity.GetType().Name;
		}

		public static void LoadEntityFromFile(IEntity entity)
		{
			LoadEntityFromFile(entity, GetEntityFileName(entity));
		}

		public static void LoadEntityFromFile(IEntity entity, string fileName)
		{
			XmlDocument doc = new XmlDocument();
			// The root element's name is not checked against the entity type; whatever the root is
			// gets passed to entity.Read.
			doc.Load(fileName);

			using (EntityXmlReader reader = new EntityXmlReader(doc.DocumentElement))
			{
				entity.Read(reader);
			}
		}

		public static void LoadEntityFromStream(IEntity entity, Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			// Same as LoadEntityFromFile, except the XML comes from a caller-owned stream that is
			// not closed here.
			doc.Load(stream);

			using (EntityXmlReader reader = new EntityXmlReader(doc.DocumentElement))
			{
				entity.Read(reader);
			}
		}

		public static XmlElement ConvertCollectionToXml(string collectionName, ICollection collection)
		{
			// A null collection yields null, which ConvertValueToXmlElement passes on, so the
			// collection element is simply left out; reading it back then yields an empty
			// ArrayList through GetDefaultValue.
			if (collection == null)
			{
				return null;
			}
			
			XmlElement elem = XmlUtils.CreateElement(collectionName);
			foreach (object element in collection)
			{
				// Each item is converted with its runtime type, not a declared element type, so
				// mixed collections keep each member's own type.
				XmlElement elems = ConvertValueToXmlElement(element, element.GetType(), CollectionItemTagName);
				// Entity items are skipped here because the entity branch of
				// ConvertValueToXmlElement already stamped them with the assembly-qualified class
				// name.
				if (element.GetType().GetInterface(IEntityTypeName) == null)
				{
					XmlAttribute attr = elems.OwnerDocument.CreateAttribute(CollectionItemClassNameAttributeName);
					attr.Value = element.GetType().FullName;
					elems.Attributes.Append(attr);
				}
                
				XmlUtils.AppendElement(elem, elems);
			}
			return elem;
		}



		/// <summary>
		/// Returns an ArrayList whatever collection type was written; a null element yields null
		/// here, but ConvertXmlElementToValue handles a missing element first and returns an empty
		/// ArrayList.
		/// </summary>
		public static ICollection ConvertXmlToCollection(string collectionName, XmlElement elem)
		{
			if (elem == null)
			{
				return null;
			}
			
			IList collection = new ArrayList(elem.ChildNodes.Count);
			foreach (XmlNode n in elem.ChildNodes)
			{
                
				// Only element children become items; text, whitespace and comment nodes between
				// items are skipped.
				if (n is XmlElement)
				{
					XmlElement childElem = (XmlElement)n;

					string className = childElem.GetAttribute(CollectionItemClassNameAttributeName);
					if (StringUtils.IsEmpty(className))
					{
						// An item without a className is read as the entity interface, which sends
						// it down the entity branch where the concrete type comes from the
						// enitityQualifiedClassName attribute.
						className = IEntityTypeName;
					}

					Type iEntityType = Type.GetType(IEntityTypeName);
					if (iEntityType == null)
					{
						throw new InvalidValueXmlException(typeof(ICollection), collectionName, childElem.InnerXml);
					}

					// Bare full names written by ConvertCollectionToXml resolve through
					// Type.GetType only in the calling assembly or the core library.
					Type itemType = Type.GetType(className);
					if (itemType == null)
					{
						throw new InvalidValueXmlException(typeof(ICollection), collectionName, childElem.InnerXml);
					}
					collection.Add(ConvertXmlElementToValue(childElem, itemType, CollectionItemTagName));
				}
			}

			return collection;
		}

		/// <summary>
		/// Answers whether valueType takes the Parse/ToString route in the XML conversions.
		/// </summary>
		protected static bool IsParseableType(Type type)
		{
			if (parsableTypes == null)
			{
				parsableTypes = new Hashtable();
				foreach (Type pType in parsableTypesList)
				{
					parsableTypes.Add(pType, pType);
				}
			}

			return parsableTypes.ContainsKey(type);
		}

		/// <summary>
		/// Deep equality: same reference (including both null) is equal, DateTimes compare by their
		/// formatted strings, so only the precision StringUtils.FormatDateTime keeps counts, and
		/// collections compare element by element in enumeration order, recursively. Example: two
		/// ArrayLists holding 1 and "a" are equal, and the same items in a different order are not.
		/// </summary>
		public static bool ObjectEquals(object first, object second)
		{
			if (first == second)
			{
				return true;
			}

			if (first is DateTime && second is DateTime)
			{
				return StringUtils.FormatDateTime((DateTime)first).Equals(StringUtils.FormatDateTime((DateTime)second));
			}

			if (first is ICollection && second is ICollection)
			{
				ICollection secondCollection = (ICollection)second;
				ICollection firstCollection = (ICollection)first;
				if (secondCollection.Count != firstCollection.Count)
				{
					return false;
				}

				IEnumerator firstEnumerator = firstCollection.GetEnumerator();
				IEnumerator otherEnumerator = secondCollection.GetEnumerator();
				while (firstEnumerator.MoveNext())
				{
					// The counts were checked equal just above, so both enumerators advance in
					// step and the second needs no end check.
					otherEnumerator.MoveNext();

					if (!ObjectEquals(firstEnumerator.Current, otherEnumerator.Current))
					{
						return false;
					}
				}

				return true;
			}

			// Reached for non-collection values; a null against a non-null is unequal, otherwise
			// the first value's Equals decides.
			if (first == null || second == null || !first.Equals(second))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Lazily builds numericTypes the same way IsParseableType builds its table.
		/// </summary>
		protected static bool IsNumericType(Type type)
		{
			if (numericTypes == null)
			{
				numericTypes = new Hashtable();
				foreach (Type pType in numericTypesList)
				{
					numericTypes.Add(pType, pType);
				}
			}
            
			return numericTypes.ContainsKey(type);
		}

		public static object ConvertXmlElementToParameterValue(XmlElement elem, PropertyInfo property)
		{
			// Reads a value for a property, using the property's type for dispatch and its name
			// for error messages.
			return ConvertXmlElementToValue(elem, property.PropertyType, property.Name);
		}
		
		/// <summary>
		/// Dispatch order matters: a missing element gives the type's default before any other
		/// check, and collections are tested before entities, so an entity type that also
		/// implements ICollection is read as a plain collection.
		/// </summary>
		public static object ConvertXmlElementToValue(XmlElement elem, Type valueType, string valueName)
		{
			if (elem == null)
			{ // default value
				return GetDefaultValue(valueType);
			}
			
			if (valueType.Equals(typeof(XmlElement)))
			{
				XmlNodeList childNodes = elem.ChildNodes;

				// An XmlElement value must be wrapped as the single child of the named element, as
				// ConvertValueToXmlElement writes it.
				if (childNodes.Count != 1)
				{
					throw new InvalidValueXmlException(valueType, valueName, elem.InnerXml);
				}
				return (XmlElement) childNodes.Item(0);
			}
			
			if (valueType.Equals(typeof(ICollection)) || valueType.GetInterface(typeof(ICollection).Name) != null)
			{
				return ConvertXmlToCollection(valueName, elem);
			}
			if (valueType.Equals(Type.GetType(IEntityTypeName)) || valueType.GetInterface(IEntityTypeName) != null)
			{
				string className = elem.GetAttribute(EnitityQualifiedClassNameAttributeName);
				Type entityType;
				// A concrete declared type with no class attribute is used directly; otherwise the
				// attribute names the type, which lets an interface-typed property hold any
				// implementation.
				if (className.Length == 0 && !valueType.IsInterface)
				{
					entityType = valueType;
				}
				else
				{
					entityType = ReflectionUtils.RequireType(className);
				}
				// Rejects a named class that does not implement or derive from the declared type,
				// so the created entity always fits the property.
				if (entityType == null || !valueType.IsAssignableFrom(entityType))
				{
					throw new InvalidValueXmlException(valueType, valueName, className);
				}

				IEntity entity = (IEntity)CreateInstance(entityType);

				using (EntityXmlReader reader = new EntityXmlReader(elem))
				{
					entity.Read(reader);
				}

				return entity;
			}

			// InnerText joins all descendant text, so for simple values the element should hold
			// only its text.
			string val = elem.InnerText;
            
			if (val == null)
			{ // default value
				return GetDefaultValue(valueType);
			}

			try
			{
				if (IsParseableType(valueType))
				{
					// Parse(string) is called by reflection; the TargetInvocationException wrapper
					// is removed so a FormatException or OverflowException from Parse reaches the
					// catches below. Example: "12x" for an int becomes an InvalidValueXmlException
					// naming the value.
					MethodInfo method = valueType.GetMethod(ParseMethodName, new Type[] { typeof(string) });
					
					object result;
					try
					{
						result = method.Invoke(null, new object[] { val });
					}
					catch (TargetInvocationException e)
					{
						throw e.InnerException;
					}
					
					return result;
				}
				else if (valueType.Equals(typeof(string)))
				{
					return val;
				}
				else if (valueType.Equals(typeof(DateTime)))
				{
					// Paired with StringUtils.FormatDateTime on the writing side, so both sides
					// must agree on the format.
					return StringUtils.ParseDateTime(val);
				}
				else if (valueType.Equals(typeof(Type)))
				{
					// Expects the assembly-qualified name the writing side stores; an unresolved
					// name raises TypeNotFoundException.
					Type type = Type.GetType(val);
					if (type == null)
					{
						throw new TypeNotFoundException(val);
					}
					return type;
				}
				else if (valueType.BaseType.Equals(typeof(Enum)))
				{
					return Enum.Parse(valueType, val);
				}
			} 
			catch (FormatException e)
			{
				throw new InvalidValueXmlException(valueType, valueName, val, e);
			}
			catch (OverflowException e)
			{
				throw new InvalidValueXmlException(valueType, valueName, val, e);
			}

			// Any type not handled by the branches above, such as char or a custom class that is
			// not an entity, ends here.
			throw new UnsupportedValueTypeException(valueType, valueName);
		}


		public static XmlElement ConvertPropertyValueToXmlElement(object propertyValue, PropertyInfo property)
		{
			return ConvertValueToXmlElement(propertyValue, property.PropertyType, property.Name);
		}

		/// <summary>
		/// Mirror of ConvertXmlElementToValue with the same type order; a null value yields null so
		/// the caller leaves the element out and the reader later supplies the default.
		/// </summary>
		public static XmlElement ConvertValueToXmlElement(object val, Type valueType, string valueName)
		{
			if (val == null)
			{
				return null;
			}
			
			XmlElement parentElem = XmlUtils.CreateElement(valueName);
			
			if (valueType.Equals(typeof(XmlElement)))
			{
				// The caller's element is deep-copied into the new element's document, so the
				// original stays in its own document untouched.
				XmlElement childElem = (XmlElement) parentElem.OwnerDocument.ImportNode((XmlElement) val, true);
				parentElem.AppendChild(childElem);
				return parentElem;
			}

			if (valueType.Equals(typeof(ICollection)) || valueType.GetInterface(typeof(ICollection).Name) != null)
			{
				// The element created above is dropped; the collection helper builds its own
				// element with the same name.
				return ConvertCollectionToXml(valueName, (ICollection)val);
			}
			
			if (valueType.Equals(Type.GetType(IEntityTypeName)) || valueType.GetInterface(IEntityTypeName) != null)
			{
				IEntity entity = (IEntity)val;

				XmlAttribute classNameAttr = parentElem.OwnerDocument.CreateAttribute(EnitityQualifiedClassNameAttributeName);
				// Assembly-qualified so the reader can resolve the entity class even when it lives
				// in another assembly.
				classNameAttr.Value = entity.GetType().AssemblyQualifiedName;
				parentElem.Attributes.Append(classNameAttr);

				using (EntityXmlReader reader = new EntityXmlReader(parentElem))
				{
					entity.Write(reader);
				}

				return parentElem;
			}

			if (IsParseableType(valueType))
			{
				// Parameterless ToString and the Parse used on reading both follow the current
				// culture, so decimal values round-trip under the same culture settings.
				MethodInfo method = valueType.GetMethod(ToStringMethodName, new Type[0]);
				
				string result = (string)method.Invoke(val, null);

				parentElem.AppendChild(parentElem.OwnerDocument.CreateTextNode(result));
				return parentElem;
			}
			
			if (valueType.Equals(typeof(string)))
			{
				parentElem.AppendChild(parentElem.OwnerDocument.CreateTextNode((string)val));
				return parentElem;
			}
			if (valueType.Equals(typeof(DateTime)))
			{
				parentElem.AppendChild(parentElem.OwnerDocument.CreateTextNode(StringUtils.FormatDateTime((DateTime)val)));
				return parentElem;
			}
			if (valueType.Equals(typeof(Type)))
			{
				parentElem.AppendChild(parentElem.OwnerDocument.CreateTextNode(((Type) val).AssemblyQualifiedName));
				return parentElem;
			}
			if (valueType.BaseType.Equals(typeof(Enum)))
			{
				// Written by name, matching the Enum.Parse call on the reading side.
				parentElem.AppendChild(parentElem.OwnerDocument.CreateTextNode(((Enum) val).ToString()));
				return parentElem;
			}

			throw new UnsupportedValueTypeException(valueType, valueName);
		}


		/// <summary>
		/// Supplies the value used when an element is absent, in the same type order as the
		/// converters: null for XmlElement, entities and Type, an empty ArrayList for collections,
		/// "" for strings, '\0' for char, a typed zero for numerics (0L for long, 0m for decimal),
		/// DateTime.MinValue, false, and the first entry of Enum.GetValues for enums. An enum with
		/// no members, or any other type, throws.
		/// </summary>
		public static object GetDefaultValue(Type type)
		{
			if (type.Equals(typeof(XmlElement)))
			{
				return null;
			}
			
			if (type.Equals(typeof(ICollection)) || type.GetInterface(typeof(ICollection).Name) != null)
			{
				return new ArrayList(0);
			}
			if (type.Equals(Type.GetType(IEntityTypeName)) || type.GetInterface(IEntityTypeName) != null)
			{
				return null;
			}
			if (type.Equals(typeof(string)))
			{
				return "";
			}
			if (type.Equals(typeof(char)))
			{
				return '\0';
			}
			if (IsNumericType(type))
			{
				MethodInfo method = type.GetMethod(ParseMethodName, new Type[] { typeof(string) });
				return method.Invoke(null, new object[] { "0" });
			}
			if (type.Equals(typeof(DateTime)))
			{
				return DateTime.MinValue;
			}
			if (type.Equals(typeof(bool)))
			{
				return false;
			}
			if (type.Equals(typeof(Type)))
			{
				return null;
			}
			if (type.BaseType.Equals(typeof(Enum)))
			{
				Array values = Enum.GetValues(type);
				if (values != null && values.Length > 0)
				{
					return values.GetValue(0);
				}
			}

			throw new UnsupportedValueTypeException(type, "Unknown Name");
		}


		/// <summary>
		/// Looks in the given assembly first and then in this library's own assembly; failing both
		/// throws ClassNotFoundException, and an instance not assignable to type throws
		/// IncompatibleClassException.
		/// </summary>
		public static object CreateClass(Assembly assembly, string className, Type type, params object[] parameters)
		{
			object instance = CreateInstance(assembly, className, parameters);
			if (instance == null)
			{
				instance = CreateInstance(Assembly.GetExecutingAssembly(), className, parameters);
				if (instance == null)
				{
					throw new ClassNotFoundException(assembly, className);
				}

			}

			if (!type.IsInstanceOfType(instance))
			{
				throw new IncompatibleClassException(className, type);
			}
            
			return instance;
		}

		/// <summary>
		/// Returns null instead of throwing when the class or a matching constructor is missing,
		/// which is what lets CreateClass try a second assembly. The constructor is looked up from
		/// the runtime types of the arguments, e.g. ("a", 5) looks for a constructor taking string
		/// and int.
		/// </summary>
		public static object CreateInstance(Assembly assembly, string className, params object[] parameters)
		{
			Type type = assembly.GetType(className);
			if (type == null)
			{
				return null;
			}
            
			Type[] paramTypes = new Type[parameters.Length];

			for(int i=0; i<paramTypes.Length; i++)
			{
				paramTypes[i] = parameters[i].GetType();
			}
            
			ConstructorInfo constructor = type.GetConstructor(paramTypes);
			if (constructor == null)
			{
				return null;
			}

			object instance = constructor.Invoke(parameters);
			
			return instance;
		}

		public static object CreateInstance(string QualifiedClassName)
		{
			return ReflectionUtils.CreateObject(QualifiedClassName);
		}

		public static object CreateInstance(Type type)
		{
			return ReflectionUtils.CreateObject(type);
		}

		/// <summary>
		/// Finds the method by name among public and non-public statics; overloaded names make
		/// GetMethod throw AmbiguousMatchException.
		/// </summary>
		public static object InvokeStaticMethod(Type type, string methodName, object[] parameters)
		{
			BindingFlags bindingFlags = 
				BindingFlags.Public | 
				BindingFlags.NonPublic | 
				BindingFlags.Static;

			MethodInfo method = type.GetMethod(methodName, bindingFlags);
			object result = method.Invoke(null, parameters);
                
			return result;
		}


		/// <summary>
		/// Int32.MinValue serves as the "no value" marker for integers; zero is a real value.
		/// </summary>
		public static bool IsEmpty(int s)
		{
			return s == Int32.MinValue;
		}
		
		/// <summary>
		/// Strings use StringUtils.IsEmpty, boxed ints use the Int32.MinValue marker, and any other
		/// value is empty only when null.
		/// </summary>
		public static bool IsEmpty(object s)
		{
			if (s is string)
			{
				return StringUtils.IsEmpty((string)s);
			}
			if (s is int)
			{
				return IsEmpty((int)s);
			}
			return (s == null);
		}
		
		/// <summary>
		/// Trims, then splits at the first separator occurrence; without a separator the result is
		/// "". Example: " key=value " with "=" gives "key" before and "value" after.
		/// </summary>
		public static string GetStringPart(string srcStr, string separator, bool beforeSeparator)
		{
			string result = srcStr.Trim();

			int index = result.IndexOf(separator);
			if (index >= 0 && result.Length > separator.Length)
			{
				if (beforeSeparator)
				{
					result = result.Substring(0, index);
				}
				else
				{
					result = result.Substring(index + separator.Length);
				}
			}
			else
			{
				result = "";
			}

			return result;
		}


		/// Reverses the string
		/// <param name="srcStr">The string to reverse</param>
		/// <returns>reversed string</returns>
		public static string ReverseString(string srcStr)
		{
			string result = "";

			for (int i = srcStr.Length - 1; i >= 0; i--)
			{
				result += srcStr.Substring(i, 1);
			}

			return result;
		} 
		
		
		public static bool NotEmpty(string s)
		{
			return !StringUtils.IsEmpty(s);
		}
		
		public static bool NotEmpty(object s)
		{
			return !IsEmpty(s);
		}
		
		/// <summary>
		/// On an ArgumentException from a bad name, falls back to the current working directory;
		/// GetFullPath(".\\") ends with a separator, so GetDirectoryName returns that directory
		/// itself.
		/// </summary>
		public static string GetFileDirectory(string fileName)
		{
			try 
			{
				return Path.GetDirectoryName(Path.GetFullPath(fileName));
			}
			catch (ArgumentException)
			{
				return Path.GetDirectoryName(Path.GetFullPath(".\\"));
			}
		}
		
		/// <summary>
		/// With an inner exception, the search for the original cause is handed to
		/// ExceptionUtils.GetOriginalException; otherwise e itself is returned.
		/// </summary>
		public static Exception GetRootException(Exception e)
		{
			if (e.InnerException != null)
			{
				return ExceptionUtils.GetOriginalException(e.InnerException);
			}
			return e;
		}


		public static int ValidateInteger(string value, string controlName, int minValue, int maxValue)
		{
			// The exception is built up front so the same message is thrown for an unconvertible
			// string and for an out-of-range number.
			Exception exception = new ValidationException(ComposeInvalidIntegerMessage(controlName, minValue, maxValue), (Control)null);

			int intValue = 0;
			try
			{
				intValue = Convert.ToInt32(value);
			}
			catch (Exception)
			{
				throw exception;
			}

			// Bounds are inclusive. Example: "15" with 1..10 throws "Age should be integer and
			// between 1 and 10".
			if (intValue < minValue || intValue > maxValue)
			{
				throw exception;
			}

			return intValue;

		}
		

		/// <summary>
		/// int.MinValue and int.MaxValue mean "no bound", so the message names only the real
		/// limits. Example: min 0, max int.MaxValue gives "X should be integer and greater than 0".
		/// </summary>
		public static string ComposeInvalidIntegerMessage(string controlName, int minValue, int maxValue)
		{
			string result = controlName + " should be integer";

			if (minValue > int.MinValue && maxValue < int.MaxValue)
			{
				result += " and between " + minValue + " and " + maxValue;
			}
			else if (minValue > int.MinValue)
			{
				result += " and greater than " + minValue;
			}
			else if (maxValue < int.MaxValue)
			{
				result += " and less than " + maxValue;
			}
            
			return result;
		}
        
		/// <summary>
		/// Same rules as the integer message, using double.MinValue and double.MaxValue as "no
		/// bound".
		/// </summary>
		public static string ComposeInvalidDoubleMessage(string controlName, double minValue, double maxValue)
		{
			string result = controlName + " should be double";

			if (minValue > double.MinValue && maxValue < double.MaxValue)
			{
				result += " and between " + minValue + " and " + maxValue;
			}
			else if (minValue > double.MinValue)
			{
				result += " and greater than " + minValue;
			}
			else if (maxValue < double.MaxValue)
			{
				result += " and less than " + maxValue;
			}
            
			return result;
		}
		
		public static string FindControlCaption(Control control)
		{
			// The cast requires the control to sit on a BaseForm; the form itself resolves the
			// caption.
			BaseForm form = (BaseForm)control.FindForm();
			return form.FindCaption(control);
		}
		
		
		/// Deletes ListView selected item 
		public static void DeleteListViewItem(ListView listView)
		{
			if (listView.SelectedItems.Count == 0) 
			{
				return;
			}
			// Only the first selected item is removed, and the selection then moves to the same
			// position, or back one when the last item was removed. Example: three items, remove
			// index 2, count becomes 2, so index 1 is selected.
			int index = listView.SelectedIndices[0];
			listView.Items.Remove(listView.SelectedItems[0]);
			
			if (listView.Items.Count > 0) 
			{
				int newIdx = index == listView.Items.Count? index - 1 : index;
				listView.Items[newIdx].Selected = true;
			}
		}
		
		/// Deletes ListBox selected item 
		public static void DeleteListBoxItem(ListBox listBox)
		{
			if (listBox.SelectedItem == null)
			{
				return;
			}
			// Same selection rule as DeleteListViewItem: keep the index, or step back one when the
			// removed item was last.
			int index = listBox.SelectedIndex;
			listBox.Items.RemoveAt(index);
			
			if (listBox.Items.Count > 0)
			{
				listBox.SelectedIndex = (index == listBox.Items.Count? index - 1 : index);
			}
		}
		
		// extracts quoted from string "hello ""world"""	=> return: hello "world" (minus outers quotes).
		// the remainder s[tokenEnd+1...] is the leftover after closing quote:  "hello""" => hello" => the leftover is ["] (single one).
		// returns original strings if not quoted.
		// tokenEnd out parameter is the index of the closing quote.
		protected static string ExtractQuotedString(string s, out int tokenEnd)
		{		
			// Trace for "a""b" with outer quotes (length 6): quote at 2 appends "a", the doubled
			// quote at 3 appends one quote, "b" is appended, the quote at 5 ends the token, so the
			// result is a"b with tokenEnd 5.
			tokenEnd = 0;
			if (StringUtils.IsEmpty(s) || s[0] != '"')
			{
				return s;
			}
			
			int len = s.Length;
			tokenEnd = len;
			StringBuilder res = new StringBuilder(len);
			
			int prev = 1; // skip opening quote
			int pos = s.IndexOf('"', prev);
			while (pos != -1)
			{
				res.Append(s.Substring(prev, pos - prev));
				prev = pos; 
				if (pos + 1 == len || s[pos + 1] != '"')
				{
					//this token is last in the text - TOKEN_END
					tokenEnd = pos ;
					break;
				}
				//escaped quotes:
				res.Append('"'); // append single one instead of two
				prev += 2;
				pos = s.IndexOf('"', prev);
			}
			// No closing quote was found, so the rest of the text is kept and tokenEnd stays at
			// the string length.
			if (pos == -1)
			{
				res.Append(s.Substring(prev));
			}
			return res.ToString();
		}	
		
		
		/// separates 1,1,"a""a""a",1		=> (1),  (1), (a"a"a),	(1)  - beware the closing quote on last item - it is there for a reason.
		/// separates 1,1,"a""a""a" 1 2	=> (1),  (1), (a"a"a 1 2)
		public static IList DecomposeWithSeparator(string str, string separator)
		{
			IList list = new ArrayList();
			string s = Nvl(str).Trim();
			if (StringUtils.IsEmpty(s))
			{
				return new string[0];
			}
			
			int sLen = s.Length;
			int sepLen = separator.Length;
			// Starting one separator length before 0 makes the first token start at index 0, like
			// every later token starting right after the previous separator.
			int prev = -sepLen;
			
			while (prev < sLen - 1)
			{
				// skip possible whitespaces:
				int start = prev + sepLen;
				while (start < sLen && char.IsWhiteSpace(s[start]))
				{
					start++;
				}
				if (start >= sLen)
				{
					break;
				}
				if (s[start] == '"')
				{
					int tokenEnd = 0;

					string t = ExtractQuotedString(s.Substring(start), out tokenEnd);
					list.Add(t);
					int nextPrev = tokenEnd + 1 + start;
					
					// After a quoted token: at the end of the text the loop stops; if the
					// separator follows the closing quote at once it is skipped; otherwise prev is
					// placed so the next token starts right after the quote.
					prev = nextPrev == sLen? sLen : nextPrev < s.Length && s.IndexOf(separator, nextPrev) == nextPrev ? nextPrev : nextPrev - sepLen;
				}
				else
				{
					int pos = s.IndexOf(separator, start);
					if (pos == -1)
					{
						list.Add(s.Substring(prev + sepLen).Trim());
						break;
					}

					list.Add(s.Substring(prev + sepLen, pos - prev - sepLen).Trim());
					prev = pos;
				}
			}
			return list;
		}
		
		/// <summary>
		/// Inverse of DecomposeWithSeparator: an item containing any character of the separator or
		/// a quote is quoted with inner quotes doubled. Items must be strings. Example: ["a,b",
		/// "x"] with "," gives "a,b" in quotes, then ,x.
		/// </summary>
		public static string ComposeWithSeparator(IList list, string separator)
		{
			StringBuilder sb = new StringBuilder();
			
			for (int i = 0; i < list.Count; i ++)
			{
				string s = (string)list[i];
				if (s.IndexOfAny((separator + @"""").ToCharArray()) != -1)
				{
					s = GetQuotedString(s, @"""""");
				}
				sb.Append(s);
				if (i != list.Count - 1)
				{
					sb.Append(separator);
				}
			}
			
			return sb.ToString();
		}
		
		/// <summary>
		/// Wraps s in quotes and swaps each inner quote for quoteReplacer; every character below a
		/// space, including tab, CR and LF, becomes one space, so the result stays on one line.
		/// </summary>
		protected static string GetQuotedString(string s, string quoteReplacer)
		{
			int len = s.Length;
			StringBuilder res = new StringBuilder(len * 2);
			
			res.Append(@"""");
			for (int i = 0; i < len; i ++)
			{
				char ch = s[i];
				// control chars are not allowed + skip control chars that are not \r or \n:
				if (ch < ' ')
				{
					res.Append(' ');
				}
				else if (ch == '"')
				{
					res.Append(quoteReplacer);
				}
				else
				{
					res.Append(ch);
				}
			}
			res.Append(@"""");
			
			return res.ToString();
		}
		
		
		public static string Nvl(string s)
		{
			return Nvl(s, "");
		}
		
		public static string Nvl(string s, string defaultValue)
		{
			// Emptiness follows StringUtils.IsEmpty, so whatever that treats as empty is replaced
			// by defaultValue.
			if (!StringUtils.IsEmpty(s))
			{
				return s;
			}
			return defaultValue;
		}


		/// <summary>
		/// Uses IsEmpty(object), so a boxed Int32.MinValue is replaced too.
		/// </summary>
		public static object Nvl(object obj, object defaultValue)
		{
			if (!IsEmpty(obj))
			{
				return obj;
			}
			return defaultValue;
		}

		/// <summary>
		/// Case-sensitive: only exactly "Y" and "N" are expanded.
		/// </summary>
		public static string ExpandCode(string code)
		{
			if (code == "Y") return "Yes";
			else if (code == "N") return "No";
			else return code;
		}

		
		/// <summary>
		/// Linear search by reference through the row's own table; -1 when the row is not among its
		/// rows.
		/// </summary>
		public static int IndexOfDataRow(DataRow dataRow)
		{
			DataRowCollection rows = dataRow.Table.Rows;
			for (int i = 0; i < rows.Count; i ++)
			{
				if (rows[i] == dataRow)
				{
					return i;
				}
			}
			return -1;
		}


		/// <summary>
		/// Seconds include milliseconds and round up; minutes appear when non-zero or when there is
		/// at least a whole hour; hours come from TotalHours, so days fold into hours. Example: 1 h
		/// 0 min 2.3 s gives "1 hours 0 min 3 sec".
		/// </summary>
		public static string FormatTimeSpan(TimeSpan ts)
		{
			string result = "" + (int)Math.Ceiling(ts.Seconds + ts.Milliseconds / 1000.0) + " sec";
			if (ts.Minutes != 0 || ((int)ts.TotalHours) != 0)
			{
				result = "" + ts.Minutes + " min " + result;
			}
			if (ts.TotalHours >= 1)
			{
				result = "" + ((int)ts.TotalHours) + " hours " + result;
			}
			
			return result;
		}
		
		/// <summary>
		/// Case-insensitive. When currPath occurs in path, the part after it and one separator is
		/// returned in its original case, and equal paths give "". Otherwise currPath loses its
		/// last segment until an ancestor appears in path; cnt counts the misses and the result
		/// gets cnt + 1 parent steps. Example: path c:\a\x\f.txt, currPath c:\a\b\c: c:\a\b misses
		/// (cnt 1), c:\a matches, giving ..\..\x\f.txt.
		/// </summary>
		public static string ConvertIntoRelativePath(string path, string currPath)
		{
			//   transform the file name into relative path to the current project			
			string ds = Path.DirectorySeparatorChar.ToString();
			string parentFolderStep = ".." + ds;
			
			string relWME = path.ToLower();
			string result = path;
			
			string pathToCompare = currPath.ToLower();	
			
			int pos = relWME.IndexOf(pathToCompare);
			
			int idx = 0;
			int cnt = 0;

			if (pos == -1)
			{
				string basePath = pathToCompare.Replace("/", ds);
				basePath = RemoveLastSlash(basePath);
				do 
				{
					pos = basePath.LastIndexOf(ds);
					if (pos != -1)
					{
						basePath = basePath.Substring(0, pos);
							idx = relWME.IndexOf(basePath);
							if (idx == -1)
							{
								cnt++;
							}
							else
							{
								relWME = relWME.Substring(idx + basePath.Length + 1);
								result = result.Substring(idx + basePath.Length + 1);

								basePath = "";
								for (int i = 0; i <= cnt; i ++)
								{
									basePath += parentFolderStep;
								}

								relWME = basePath + relWME;
								result = basePath + result;
								basePath = "";
							}

					}
					else
					{
						basePath = "";
					}
				}
				while (basePath.Length > 0);
			}
			else if (NotEmpty(pathToCompare))
			{
				// An empty currPath never reaches here, because NotEmpty fails and path is
				// returned unchanged.
				if (path.ToLower() != pathToCompare)
				{
					relWME = path.Substring(pos + pathToCompare.Length + 1);
					result = path.Substring(pos + pathToCompare.Length + 1);
				}
				else
				{
					relWME = "";
					result = "";
				}
			}
			return result;
		}

		/// <summary>
		/// Uses forward slashes, and any result leading above currPath collapses to the bare "./".
		/// Example: x\y.txt gives ./x/y.txt, while ..\x gives ./.
		/// </summary>
		public static string ConvertIntoRemoteRelativePath(string path, string currPath)
		{
			string dotdot  = "..";
			string result = ConvertIntoRelativePath(path, currPath);
			result = GetPathWithCorrectDirSeparator(result);
			if (result.StartsWith(dotdot))
			{
				result = "";
			}

			return "./" + result;
		}

		/// <summary>
		/// Backslash wins whenever one is present or when there are no separators at all; "/" only
		/// when the path uses forward slashes alone.
		/// </summary>
		public static string GetDirSeparator(string path)
		{
			if (path.IndexOf("\\") == -1)
			{
				if (path.IndexOf("/") == -1)
				{
					return @"\";
				}
				return "/";
			}
			return @"\";
		}

		/// <summary>
		/// An empty path gives pathToCompare plus "\." as text. Otherwise the process-wide working
		/// directory is switched to pathToCompare so GetFullPath resolves relative to it, then
		/// restored in finally even if resolving throws.
		/// </summary>
		public static string ConvertIntoAbsolutePath(string path, string pathToCompare)
		{
			if (StringUtils.IsEmpty(path))
			{
				return pathToCompare + @"\.";
			}

			string dir = Directory.GetCurrentDirectory();
			try
			{
				if (NotEmpty(pathToCompare))
				{
					Directory.SetCurrentDirectory(pathToCompare);
				}
				return Path.GetFullPath(path);
			}
			finally
			{
				Directory.SetCurrentDirectory(dir);
			}
		}

		/// <summary>
		/// Null and DBNull give "". Columns whose upper-cased name starts with F_DUR__ hold
		/// durations: a DateTime counts from 1900-01-01 and a decimal counts days. Example: decimal
		/// 1.5 is 36 hours, giving "36 hours 0 min 0 sec"; other types give "". Any other column
		/// gives ToString with Y/N expanded.
		/// </summary>
		public static string ExtractDataRowValue(DataRow dataRow, string columnName)
		{
			object val = dataRow[columnName];
			if (val == null || val == DBNull.Value)
			{
				return "";
			}
			string result = "";

				// duration
			if (columnName.ToUpper().StartsWith(@"F_DUR__"))
			{
				if (val is DateTime)
				{
					result = FormatTimeSpan(((DateTime)val).Subtract(new DateTime(1900, 1, 1)));
				}
				else
				{
					if (val is decimal)
					{
						result = FormatTimeSpan(new TimeSpan((long)(Convert.ToDouble((decimal)val) * 24 * 60 * 60 * (TicksPerMillisecond * 1000/* milliseconds per second*/) 	)));
					}
					else
					{
						result = "";
					}
				}
			}
			else
			{
				result = val.ToString();
				result = ExpandCode(result);
			}

			return result;
		}


		public static string ConvertTimeToString(object value)
		{
			// Same duration rules as the F_DUR__ columns in ExtractDataRowValue, without the
			// column-name check; any other value gives "".
			string result = 
			value is DateTime? 
			FormatTimeSpan(((DateTime)value).Subtract(new DateTime(1900, 1, 1))) :
			value is decimal? 
			FormatTimeSpan(new TimeSpan((long)(Convert.ToDouble((decimal)value) * 24 * 60 * 60 * (TicksPerMillisecond * 1000) 	)))
			: "";

			return result;
		}
		
		public static string ToTitleCase(string s)
		{
			// Upper-cases only the first character and leaves the rest as is; an empty string
			// makes Substring(0, 1) throw.
			return s.Substring(0, 1).ToUpper() + s.Substring(1);
		}


		/// <summary>
		/// A lone LF becomes CRLF, an existing CRLF is kept, and a lone CR is left alone. Example:
		/// "a\nb\r\nc" becomes "a\r\nb\r\nc".
		/// </summary>
		public static string NormalizeCrLf(string s)
		{
			int len = s.Length;
			StringBuilder result = new StringBuilder(len);
			for (int i = 0; i < len; i ++)
			{
				char ch = s[i];
				if (i == 0 || s[i - 1] != '\r')
				{
					if (ch == '\n')
					{
						result.Append("\r\n");
						continue;
					}
				} 
				result.Append(ch);					
			}
			
			return result.ToString();
		}


		public static string GetFileAsString(string fileName)
		{
			StringBuilder result = new StringBuilder(10240);

			StreamReader sr = new StreamReader(fileName);
			try
			{
				// ReadLine splits on CR, LF or CRLF, and each line is re-terminated with CRLF, so
				// the result always ends with CRLF when the file is not empty.
				while (sr.Peek() > -1)
				{
					string text = sr.ReadLine();
					result.Append(text);
					result.Append("\r\n");
				}

			}
			finally
			{
				sr.Close();
			}
			return result.ToString();
		}
		
		public static void WriteStringToFile(string fileName, string s)
		{
			// Overwrites any existing file.
			using (StreamWriter sw = new StreamWriter(fileName))
			{
				sw.Write(s);
			}
		}
		


		public static IList Revert(IList list)
		{
			// Builds a new reversed ArrayList and leaves the input list unchanged.
			ArrayList result = new ArrayList(list.Count);
			for (int i = list.Count - 1; i >= 0; i --)
			{
				result.Add(list[i]);
			}
			
			return result;
		}

		public static void CheckFileForWriting(string fileName)
		{
			try
			{
				// OpenWrite on an existing file does not truncate it, so the check leaves its
				// content intact; a missing file is created and deleted again, so no file remains.
				// Any failure becomes a ValidationException naming the file.
				if (File.Exists(fileName))
				{
					Stream s = File.OpenWrite(fileName);
					s?.Dispose();
				} 
				else
				{
					Stream sw = File.Create(fileName);
					sw?.Dispose();
					File.Delete(fileName);
				}
			}
			catch (Exception e)
			{
				throw new ValidationException("Error writing to file " + fileName + "\r\n" + e.Message);
			}
		}
		
		/// <summary>
		/// Maps characters by position; those beyond the length of replacementChars are removed.
		/// Replacements run in sequence, so an earlier result can be replaced again. Example:
		/// "a-b_c" with "-_" and " " gives "a bc".
		/// </summary>
		public static string ReplaceChars(string s, string charsToReplace, string replacementChars)
		{
			string result = s;
			for (int i = 0; i < charsToReplace.Length; i ++)
			{
				string charToReplace = new string(charsToReplace[i], 1);
				string charReplacement = (i < replacementChars.Length? new string(replacementChars[i], 1) : "");
				
				result = result.Replace(charToReplace, charReplacement);
			}
			
			return result;
		}
		
		
		public static string GetAppXmlFileName()
		{
			// Same folder and base name as the executable, with an .xml extension.
			return Path.ChangeExtension(Application.ExecutablePath, ".xml");
		}


		public static string GetFamilyXmlFileName()
		{
			// Named after the product name from FeatureSet rather than the executable, so
			// applications sharing a product name share the file.
			return Path.GetDirectoryName(Application.ExecutablePath) + @"\" + GetApplicationName() + ".xml";
		}


		public static string GetAppFolder()
		{
			return Path.GetDirectoryName(Application.ExecutablePath);
		}
		
		public static void CopyDataRow(DataRow source, DataRow target)
		{
			// Copies by column index over the source's columns, so target needs at least as many
			// columns in the same order.
			for (int i = 0; i < source.Table.Columns.Count; i ++)
			{
				target[i] = source[i];
			}
		}
		
		public static void AddDataRow(DataTable table, object value, params object[] firstColumnValues)
		{
			DataRow newRow = table.NewRow();
			for (int i = 0; i < table.Columns.Count; i ++) 
			{
				// The leading columns take firstColumnValues in order and every remaining column
				// takes value. Example: four columns, value 0, ("id", "name") gives id, name, 0,
				// 0.
				newRow[i] = (i < firstColumnValues.Length? firstColumnValues[i] : value);
			}

			table.Rows.Add(newRow);
		}

		/// <summary>
		/// Rebuilds the columns from the METADATA children, upper-casing names: number-like SQL
		/// types map to decimal, date-like types to DateTime, and all others to string. Each ROW
		/// under ROWDATA becomes a row; blank values become DBNull and the rest are parsed to the
		/// column's type.
		/// </summary>
		public static void FillDataTable(DataTable table, XmlDocument resultSetDoc)
		{
			XmlElement response = resultSetDoc.DocumentElement;
			table.Columns.Clear();
			XmlElement metaData = (XmlElement)response.SelectSingleNode("METADATA");
			foreach (XmlElement element in metaData.ChildNodes)
			{
				string columnName = element.Name.ToUpper();
				string columnType = element.GetAttribute("type").ToUpper();
				Type mappedColumnType = columnType == "NUMBER" || columnType == "INTEGER" || columnType == "DECIMAL" 
					|| columnType == "NUMERIC" || columnType == "INT" || columnType == "SMALLINT" || columnType == "BIGINT" 
					|| columnType == "FLOAT" || columnType == "REAL" || columnType == "MONEY" || columnType == "SMALLMONEY"? typeof(decimal)
					: (columnType == "DATE" || columnType == "DATETIME" || columnType == "SMALLDATETIME" || columnType == "TIMESTAMP" ? typeof(DateTime) : typeof(string));
				table.Columns.Add(columnName, mappedColumnType);
			}
			
			XmlElement rowData = (XmlElement)response.SelectSingleNode("ROWDATA");

			XmlNodeList rowNodes = rowData.SelectNodes("ROW");
			
			foreach (XmlElement row in rowNodes)
			{
				DataRow newRow = table.NewRow();
				foreach (XmlElement valueElement in row.ChildNodes)
				{
					string columnName = valueElement.Name.ToUpper();
					DataColumn sqlColumn = table.Columns[columnName];
					string val = StringUtils.TrimSpace(XmlUtils.ReadTextElement(row, columnName));
					
					object value = StringUtils.IsEmpty(val)? DBNull.Value
						: 
						(sqlColumn.DataType == typeof(Decimal))? 
						(object) decimal.Parse(val) 
						: 
						(sqlColumn.DataType == typeof(DateTime))? 
						(object) StringUtils.ParseDateTime(val) 
						: 
						val
						;
						
					newRow[sqlColumn] = value;					
				}
				table.Rows.Add(newRow);
			}
		}

		public static bool IsInDesignerMode()
		{
			// True when the host process is a devenv.exe, the Visual Studio IDE, which hosts
			// controls at design time.
			return Application.ExecutablePath != null 
				&& Application.ExecutablePath.ToLower().EndsWith(@"\devenv.exe");
		}


		public static int ParseInt(string s, int defValue)
		{
			// Surrounding spaces are trimmed; empty input or any parse failure gives defValue.
			if (StringUtils.IsEmpty(s))
			{
				return defValue;
			}
			try
			{
				return int.Parse(s.Trim());
			}
			catch (Exception)
			{
				return defValue;
			}
		}
		
		public static string GetPathWithCorrectDirSeparator(string path)
		{
			// Every backslash becomes a forward slash.
			return path.Replace(@"\", "/");
		}

		public static string RemoveLastSlash(string path)
		{
			string s = GetDirSeparator(path);
			// Drive roots two or three characters long with a colon second, like c: or c:\, are
			// returned unchanged so the root stays valid.
			if (path.Length > 1 && path.Length < 4 && path.Substring(1, 1) == ":")
			{
				return path;
			}
			if (path.EndsWith(s))
			{
				return path.Substring(0, path.Length - s.Length);
			}
			return path;
		}

		public static string AddLastSlash(string path)
		{
			// Appends the separator detected by GetDirSeparator unless the path is empty or
			// already ends with it. Example: "Software" has no separator, so it becomes
			// "Software\".
			string s = GetDirSeparator(path);
			if (NotEmpty(path) && !path.EndsWith(s))
			{
				return path + s;
			}
			return path;
		}

		/// <summary>
		/// Set by the application; stored only and never checked here.
		/// </summary>
		public static Form MainForm
		{
			get
			{
				return mainForm;
			}
			set
			{
				mainForm = value;
			}
		}

		public static Janus.Windows.UI.InheritableBoolean BoolToInheritedBool(bool value)
		{
			// Maps to the UI library's tri-state values True or False, never the inherited state.
			return value? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
		}


		/// <summary>
		/// Drops characters up to the first upper-case one. Example: "txtName" gives "Name", and a
		/// string with no upper case gives "".
		/// </summary>
		public static string RemoveLowercasePrefix(string s)
		{
			int i = 0;
			for (; i < s.Length && !char.IsUpper(s[i]); i++)
			{
				
			}
			return s.Substring(i);
		}


        public static string GetApplicationName()
        {
            return FeatureSet.Features.ProductName;
        }

		public static string GetCompanyName()
		{
			return COMPANY_NAME;
		}

	    public static string GetVersionedAppRegistryPath()
        {
            // Builds Software\<company>\<product><version>, with the version appended directly to
            // the product name without a separator.
            return AddLastSlash(REGISTRY_SOFTWARE_PATH) +
				AddLastSlash(GetCompanyName()) + GetApplicationName() + VersionUtils.GetVersionAsString();
        }


        public static string GetCurrentUserAppRegistryPath()
        {
            // Same path without the version, so it is shared by every version of the product.
            return AddLastSlash(REGISTRY_SOFTWARE_PATH) +
				AddLastSlash(GetCompanyName()) + GetApplicationName();
        }


		/// <summary>
		/// Plain null-safe Equals; unlike ObjectEquals it has no DateTime or collection rules.
		/// </summary>
		public static bool IsEquals(object first, object second)
		{
			if (first == second)
			{
				return true;
			}
			else if (first == null || second == null)
			{
				return false;
			}
			else
			{
				return first.Equals(second);
			}
		}


		public static bool NotEquals(object one, object other)
		{
			return !IsEquals(one, other);
		}

	}
}
