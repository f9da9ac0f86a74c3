/*
 * Loads an entity's settings from XML configuration text and writes them back out. Parse stores
 * the provider and, when text is given, fills fields through Read. ToString runs Write into a new
 * document and returns its string form. CreateInsertXml builds a mapper from a resource named
 * after the concrete type, takes its class name and generation settings from the outer mapper, and
 * passes it to AddInsertXml. Callback reads its URL from the license, and the currency properties
 * read from the active catalogue's settings.
 */
using System;
using System.Xml;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.Registration;

namespace ZalmeLin.ProductManagement
{
	public abstract class AbstractSspConfigurationEntity : AbstractEntity
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractSspConfigurationEntity));

		public abstract Type EditorTaskType { get; }
		public abstract int SortOrder { get; }

		private SecureServiceProvider provider;

		public void Parse(SecureServiceProvider provider, string configuration)
		{
			this.provider = provider;

			// The provider is stored even when the text is empty; in that case no reading happens
			// and the fields keep their current values.
			if(!StringUtils.IsEmpty(configuration))
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(configuration);
				using (EntityXmlReader reader = new EntityXmlReader(doc.DocumentElement))
				{
					Read(reader);
				}
			}
		}

		public override string ToString()
		{
			XmlDocument doc = new XmlDocument();

			using (EntityXmlReader reader = new EntityXmlReader(doc))
			{
				Write(reader);
			}

			return XmlUtils.DocToString(doc);
		}

		public void CreateInsertXml(ref XmlElement parent, IEntityMaper outerMapper)
		{
			string beanName = this.GetType().FullName;
			// For a concrete type Foo.Bar, this becomes "Foo.BarMaper.xml", the resource
			// RestoreBuiltInEntity loads into the new mapper.
			string beanMaper = beanName + "Maper.xml";

			EntityMaper maper = new EntityMaper();
			EntityUtils.RestoreBuiltInEntity(maper, beanMaper);

			// copy from outter mapper
			maper.ClassName = outerMapper.ClassName;
			maper.GenerateAs = outerMapper.GenerateAs;
			maper.GenerateAsElement = outerMapper.GenerateAsElement;

			AddInsertXml(ref parent, maper);
		}

		public virtual string Callback
		{
			get
			{
				// The license is looked up on every read, so the URL is never cached here.
				ILicense license = LicenseUtils.RequireValidLicense();
				return license.SSPCallbackUrl;
			}
		}

		public string Currency
		{
			get { return this.CurrencyCode; }
		}

		public string CurrencyCode
		{
			// Each read goes through the active catalogue, so both Currency and CurrencyCode
			// follow later settings changes.
			get { return this.Settings.Currency.ShortName; }
		}

		private Settings Settings
		{
			get { return Catalogue.ActiveInstance.GetSettings(); }
		}
	}
}
