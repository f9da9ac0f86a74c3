/*
 * Builds the "Site" XML document sent for a catalogue update. Each entity maper in Mapers yields
 * an updatable object, whose Insert and Update XML is collected in list order and whose Delete XML
 * is collected in reverse order. These sections sit under an Entities element, followed by the
 * active website's template set from WebsiteUploadXmlFactory. Empty sections are omitted through
 * AppendNotEmptyElement.
 */
using System.Collections;
using System.Reflection;
using System.Xml;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement;

namespace ZalmeLin.Integration
{
	public class XmlBuilder : AbstractEntity
	{
		public XmlBuilder(Catalogue catalogue)
		{
			this.catalogue = catalogue;
			EntityUtils.RestoreBuiltInEntity(this);
		}

		protected IList mapers = new ArrayList();
		public IList Mapers
		{
			get
			{
				return mapers;
			}
			set
			{
				mapers = value;
			}
		}

		private Catalogue catalogue;

		protected object[] objects = new object[0];

		/// <summary>
		/// When the maper names the catalogue's own class, the object is read from the catalogue
		/// property it names; otherwise a new instance of the maper's class is created.
		/// </summary>
		protected IUpdatableObject GetObject(IEntityMaper maper)
		{
			if(catalogue.GetType().FullName == maper.ObjectClassName)
				return (IUpdatableObject)GetProperty(catalogue, maper.UpdatableObjectPropertyName);
			
			IUpdatableObject result = (IUpdatableObject)ObjectUtils.CreateInstance(maper.ClassName);

			if(result is AbstractDbEntity && maper is DbEntityMaper)
			{
				// Falls back to the entity's default select query when the maper's query is null;
				// the reader is disposed after reading.
				string query = ObjectUtils.Nvl(((DbEntityMaper)maper).Query, ((AbstractDbEntity)result).DefaultSelectQuery);
				using(DBReader reader = new DBReader(catalogue.Connection, query))
				{
					((AbstractDbEntity)result).Read(reader);
				}
			}
			
			return result;
		}

		protected void FindPropertyOrThrow(object obj, string name, out PropertyInfo property)
		{
			// The lookup ignores case and covers private and public properties; a missing property
			// throws instead of returning null.
			property = 
				obj.GetType().GetProperty(name, BindingFlags.IgnoreCase | ReflectionUtils.PrivatePublicBindingVisibility);

			if(property == null)
				throw new PropertyNotFoundException(name);
		}

		protected object GetProperty(object obj, string name)
		{
			PropertyInfo property;

			FindPropertyOrThrow(obj, name, out property);

			return property.GetValue(obj, null);
		}

		public XmlDocument GetXML()
		{
			XmlDocument doc = XmlUtils.CreateDocument("Site");
			// Declares UTF-8 ahead of the root element.
			XmlProcessingInstruction instruction = doc.CreateProcessingInstruction("xml", " version=\"1.0\" encoding=\"UTF-8\"");
			doc.InsertBefore(instruction, doc.DocumentElement);

			XmlElement entities = XmlUtils.CreateElement("Entities");

			XmlElement del = XmlUtils.CreateElement("Delete");
			XmlElement ins = XmlUtils.CreateElement("Insert");
			XmlElement upd = XmlUtils.CreateElement("Update");

			IUpdatableObject obj;

			foreach(IEntityMaper maper in Mapers)
			{
				obj = GetObject(maper);
				XmlUtils.AppendNotEmptyElement(ins, obj.ToXml(maper, OperationType.Insert));
				XmlUtils.AppendNotEmptyElement(upd, obj.ToXml(maper, OperationType.Update));
			}

			// Delete runs in reverse, so with mapers A, B, C deletes come out C, B, A. GetObject
			// runs again for each maper, creating or reading every object a second time.
			for(int i = Mapers.Count; i > 0 ; i --)
			{
				IEntityMaper maper = (IEntityMaper)Mapers[i-1];
				obj = GetObject(maper);
				XmlUtils.AppendNotEmptyElement(del, obj.ToXml(maper, OperationType.Delete));
			}

			// The sections are ordered Delete, Insert, Update.
			XmlUtils.AppendNotEmptyElement(entities, del);
			XmlUtils.AppendNotEmptyElement(entities, ins);
			XmlUtils.AppendNotEmptyElement(entities, upd);

			XmlUtils.AppendNotEmptyElement(doc.DocumentElement, entities);
			WebsiteUploadXmlFactory factory = new WebsiteUploadXmlFactory();
			XmlElement websiteTemplateSetElement = factory.CreateXml(WebsiteManager.Instance.ActiveWebsite);
			XmlUtils.AppendNotEmptyElement(doc.DocumentElement, websiteTemplateSetElement);

			return doc;
		}
	}
}
