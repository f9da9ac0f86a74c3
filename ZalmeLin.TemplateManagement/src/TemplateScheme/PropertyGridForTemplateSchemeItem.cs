/*
 * Bridges scheme items to a WinForms PropertyGrid. A SchemeItem carries named attributes whose
 * values are stored as strings, and SchemeItemAttributePropertyDescriptor presents one such
 * attribute as a grid property, reading and writing the string through a TypeConverter. Two
 * descriptor factories build one descriptor per attribute: the string factory shows every value as
 * plain text, and the typified factory uses each attribute's own type, converter and editor. Each
 * property tab class pairs a tab name and an icon with one of these factories.
 * SchemeItemCollection keeps scheme items reachable by index or by name.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using ZalmeLin.Framework;
using System;
using System.ComponentModel;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
    /// <summary>
    /// Maps one attribute of a SchemeItem, found by this descriptor's Name, to a grid property; the
    /// value lives in the attribute as a string and is converted on every read and write.
    /// </summary>
    public class SchemeItemAttributePropertyDescriptor: System.ComponentModel.PropertyDescriptor
    {
        private TypeConverter converter;
        private object editor;
        private Type propetyType;
        /// <summary>
        /// Fallback text used when the attribute is missing, when its value is empty, and when the
        /// property is reset.
        /// </summary>
        private string defaultValue;

        public SchemeItemAttributePropertyDescriptor(string name,
                                            Type proprtyType, 
                                            TypeConverter converter,
                                            System.Object editor,
                                            string defaultValue,
                                            System.Attribute[] attributes)
            :base(name, attributes)
            
        {
            this.converter = converter;
            this.editor = editor;
            this.propetyType = proprtyType;
            this.defaultValue = defaultValue;
        }

        public override TypeConverter Converter
        {
            get
            {
                return this.converter;
            }
        }
        public override object GetEditor(Type editorBaseType)
        {
            // Hands out the editor only when it fits the requested editor kind; a null editor
            // never passes IsInstanceOfType, so descriptors built without an editor return null
            // and the grid uses its default editing.
            if (!editorBaseType.IsInstanceOfType(editor))
            {
                return null;
            }

            return editor;
        }


        /// <summary>
        /// Resolves the attribute this descriptor stands for; a component that is not a SchemeItem
        /// yields null, which GetValue, SetValue and ResetValue treat as nothing to read or change.
        /// </summary>
        protected virtual ZalmeLin.TemplateManagement.TemplateScheme.SchemeItemAttribute RequireAttributeFromComponent(object component)
        {
            if (!(component is SchemeItem))
            {
                return null;
            }

            SchemeItem schemeItem = (SchemeItem)component;
            return schemeItem.Attributes[this.Name];
        }

        public override object GetValue(object component)
        {
            SchemeItemAttribute item = RequireAttributeFromComponent(component);
            // With no attribute to read, the default string is returned as is, without passing
            // through the converter.
            if (item == null)
            {
                return this.defaultValue;
            }

            string value = item.Value;
            // Null and empty stored values both fall back to the default before conversion; for
            // example a stored "" with default "10" is converted from "10".
            if (null == value || "" == value)
            {
                value = this.defaultValue;
            }
            return converter.ConvertFromString(value);
        }

        public override void SetValue(object component, object value)
        {
            SchemeItemAttribute item = RequireAttributeFromComponent(component);
            if (item == null)
            {
                return;
            }

            // A null value becomes "" before conversion, so clearing a property stores an empty
            // string, which GetValue later reads back as the default.
            item.Value = this.converter.ConvertToString((value != null) ? value : "");
        }

        public override System.Type PropertyType
        {
            get
            {
                return propetyType;
            }
        }

        public override Type ComponentType
        {
            get
            {
                // Fixed to SchemeItem, whatever component is actually passed in.
                return typeof(SchemeItem);
            }
        }

        public override void ResetValue(object component)
        {
            SchemeItemAttribute item = RequireAttributeFromComponent(component);
            if (item == null)
            {
                return;
            }
            // Resets by writing the default string directly, without the converter.
            item.Value = this.defaultValue;
        }

        public override bool CanResetValue(object component)
        {
            // Every property offers Reset, even when its value already equals the default.
            return true;
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Returning false tells the grid that no value differs from its default, so no
            // property is drawn in bold as modified.
            return false;
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

    }
    /// <summary>
    /// Produces descriptors that show every attribute of a SchemeItem as an editable string with no
    /// custom editor, all sharing one StringConverter.
    /// </summary>
    public class SchemeItemStringPropertyDescriptorFactory : IPropertyDescriptorFactory
    {
        StringConverter stringConverter = new StringConverter();
        #region IPropertyDescriptorFactory Members

        public PropertyDescriptorCollection CreatePropertyDescriptors(object component, Attribute[] attributes)
        {
            // A null component yields an empty collection; any other component that is not a
            // SchemeItem makes the cast below throw InvalidCastException.
            if (component == null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }

            SchemeItem schemeItem = (SchemeItem)component;
            PropertyDescriptorCollection resultPdc = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            // One descriptor per attribute, in the collection's enumeration order; the grid's
            // attribute filter is passed to each descriptor unchanged.
            foreach (SchemeItemAttribute attr in schemeItem.Attributes)
            {
                PropertyDescriptor newPd = new SchemeItemAttributePropertyDescriptor(
                    attr.Name, 
                    typeof(string), 
                    this.stringConverter,
                    null,
                    attr.DefaultValue,
                    attributes
                );

                resultPdc.Add(newPd);
            }

            return resultPdc;
        }

        #endregion
    }
    /// <summary>
    /// Produces descriptors that use each attribute's declared type, converter and editor, so
    /// values can be edited with specialised editors; components that are not scheme items get
    /// their ordinary properties.
    /// </summary>
    public class SchemeItemTypifiedPropertyDescriptorFactory : IPropertyDescriptorFactory
    {
        protected PropertyDescriptor CreatePropertyDescriptor(
                                            SchemeItemAttribute itemAttribute, 
                                            Attribute[] attributes)
        {
            try
            {
                // The attribute supplies StrictType, TypeConverter and Editor; GetValue and
                // SetValue then convert through that converter, so it must accept the attribute's
                // stored strings.
                return new SchemeItemAttributePropertyDescriptor(
                    itemAttribute.Name, 
                    itemAttribute.StrictType, 
                    itemAttribute.TypeConverter,
                    itemAttribute.Editor,
                    itemAttribute.DefaultValue,    
                    attributes
                );
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #region IPropertyDescriptorFactory Members

        public PropertyDescriptorCollection CreatePropertyDescriptors(object component, Attribute[] attributes)
        {
            if (component == null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }

            if (component is SchemeItem)
            {
                SchemeItem schemeItem = (SchemeItem)component;
                PropertyDescriptorCollection resultPdc = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
                foreach (SchemeItemAttribute attr in schemeItem.Attributes)
                {
                    resultPdc.Add(CreatePropertyDescriptor(attr, attributes));
                }


                return resultPdc;
            }

            // Not a scheme item: fall back to the standard reflected properties, filtered by the
            // attributes only when a filter is given.
            if (attributes == null)
            {
                return TypeDescriptor.GetProperties(component);
            }
            else
            {
                return TypeDescriptor.GetProperties(component, attributes);
            }
        }

        #endregion
    }

    /// <summary>
    /// Typed view over the entity collection: the indexers cast stored entities to SchemeItem, and
    /// name lookups go through IndexOfEntity.
    /// </summary>
    public class SchemeItemCollection: AbstractEntityCollection
    {
        public SchemeItemCollection()
        {
        }

        public virtual new SchemeItem this[int index]
        {
            get
            {
                return (SchemeItem)base[index];
            }
            set
            {
                base[index] = value;
            }
        }


        public virtual new SchemeItem this[string name]
        {
            get
            {
                return (SchemeItem)base[name];
            }
            set
            {
                base[name] = value;
            }
        }

        /// <summary>
        /// Linear scan comparing names with case-sensitive Equals; the first match wins when names
        /// repeat, and -1 means no item has that name.
        /// </summary>
        protected override int IndexOfEntity(string name)
        {
            for (int i = 0; i < this.itemCollection.Count; ++i)
            {
                SchemeItem cssItem = (SchemeItem)this.itemCollection[i];
                if (cssItem.Name.Equals(name))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Asks each item, in index order, to write its own data under the given XML element.
        /// </summary>
        public void GenerateCssData(System.Xml.XmlElement parent)
        {
            for (int i=0; i < this.Count; ++i)
            {
                SchemeItem item = this[i];
                item.GenerateCssData(parent);
            }
        }

    }


    /// <summary>
    /// Property tab that lists scheme item attributes as plain strings, using the string descriptor
    /// factory.
    /// </summary>
    public class SchemeItemStringPropertyTab: AbstactPropertyTab
    {
        private static readonly string Name = "Properies as string"; 
        private static readonly string BitmapFileName = "ZalmeLin.TemplateSchemeModel.Icon.text.png";
        public SchemeItemStringPropertyTab()
        {
            SetTabName(SchemeItemStringPropertyTab.Name);
            // The icon is loaded from a file attached to this type, found by the file name above.
            SetBitmap(new System.Drawing.Bitmap(ZalmeLin.Framework.ObjectUtils.GetAttachedFile(this.GetType(), BitmapFileName)));
            Factory = new SchemeItemStringPropertyDescriptorFactory();
        }
    }

    /// <summary>
    /// Property tab that lists scheme item attributes with their typed converters and editors.
    /// </summary>
    public class SchemeItemTypifiedPropertyTab: AbstactPropertyTab
    {
        private static readonly string Name = "Properies as special editor"; 
        private static readonly string BitmapFileName = "ZalmeLin.TemplateSchemeModel.Icon.text_rich.png";

        public SchemeItemTypifiedPropertyTab()
        {
            SetTabName(SchemeItemTypifiedPropertyTab.Name);
            SetBitmap(new System.Drawing.Bitmap(ZalmeLin.Framework.ObjectUtils.GetAttachedFile(this.GetType(), BitmapFileName)));
            // The typified factory also returns ordinary properties for selected objects that are
            // not scheme items.
            Factory = new SchemeItemTypifiedPropertyDescriptorFactory();
        }
    }

}
