/*
 * Secure service provider row whose Configuration text is handled through a configuration entity
 * that is created by reflection from SupportClassName. CreateteConfigurationEntity builds that
 * entity and can parse Configuration into it, and ApplyConfiguration writes an entity back as
 * text. The parsed entity produces the insert XML. Providers sort by the SortOrder of their
 * configuration entity, which is read once and cached.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement.Common;
using NLog;
using ZalmeLin.Framework.Syncronization;

namespace ZalmeLin.ProductManagement
{
    /// <summary>
    /// Summary description for SecureServiceProvider.
    /// </summary>
    public class SecureServiceProvider : DbRowEntity, IComparable
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(SecureServiceProvider));


        private int id;
        private string name;
        private string url;
        private string supportClassName;
        private string configuration;

        private AbstractSspConfigurationEntity configurationEntityToInsertXml;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string URL
        {
            get { return url; }
            set { url = value; }
        }

        public string SupportClassName
        {
            get { return supportClassName; }
            set { supportClassName = value; }
        }

        public string Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        public AbstractSspConfigurationEntity CreateteConfigurationEntity(bool parseConfiguration)
        {
            // SupportClassName must name a type that derives from AbstractSspConfigurationEntity.
            // When parsing is not requested, the entity is returned as newly built.
            AbstractSspConfigurationEntity asce = (AbstractSspConfigurationEntity) 
                ReflectionUtils.CreateObject(supportClassName, typeof (AbstractSspConfigurationEntity));
            if (parseConfiguration)
            {
                asce.Parse(this, configuration);
            }
            return asce;
        }

        public void ApplyConfiguration(AbstractSspConfigurationEntity entity)
        {
            // Stores the output of the entity's ToString, which is the text that Parse reads back
            // in CreateteConfigurationEntity.
            configuration = entity.ToString();
        }

        public override IList GetPkNames()
        {
            ArrayList list = new ArrayList();
            list.Add("Id");
            return list;
        }

        protected override bool IsMandatory(string name)
        {
            return name.ToLower() == "Name".ToLower() ||
                base.IsMandatory(name);
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool IsUnique(string name)
        {
            return name.ToLower() == "Name".ToLower() || base.IsUnique(name);
        }

        protected override void AddInsertXml(ref System.Xml.XmlElement parent, IEntityMaper maper)
        {
            // The parsed entity is kept in a field and writes the insert XML for this row.
            configurationEntityToInsertXml = CreateteConfigurationEntity(true);
            configurationEntityToInsertXml.CreateInsertXml(ref parent, maper);
        }

        private int sortOrder = -1;

        protected int SortOrder
        {
            get
            {
                // A value of -1 means the sort order has not been read yet. It comes from an
                // unparsed configuration entity and is cached, but a negative SortOrder is fetched
                // again on every call.
                if (sortOrder < 0)
                {
                    sortOrder = this.CreateteConfigurationEntity(false).SortOrder;
                }
                return sortOrder;
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is not a SecureServiceProvider.
            SecureServiceProvider ssp = (SecureServiceProvider) obj;
            return this.SortOrder.CompareTo(ssp.SortOrder);
        }
    }
}
