/*
 * Holds a SchemeItemCollection loaded from a file, shifts the colour attributes of its items and
 * renders CSS from them. The constructor calls Reset, which fills the entity from the file. Adjust
 * then writes new string values into the attributes. GenerateCss builds an XML document from the
 * items, with each attribute's value turned into CSS text by its own converters, and passes it
 * through an XSLT resource. Calling Reset again reloads the definition from the file.
 */
using System;
using System.Drawing;
using System.Xml;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Xslt;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
    /// <summary>
    /// The object representative of a scheme
    /// </summary>
    public class Scheme : AbstractEntity, IScheme
    {
        private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof (Scheme));

        private static readonly String ItemsPropertyName = "Items";
        private static readonly String CssGenerationXslt = "ZalmeLin.TemplateManagement.SchemeModel.Xslt.CssGeneration.xslt";

        /// <summary>
        /// The collection of items represented by this scheme
        /// </summary>
        private SchemeItemCollection items;

        /// <summary>
        /// The file which is tied to this Scheme
        /// </summary>
        private String fileName;

        public Scheme(String fileName)
        {
            this.fileName = fileName;
            Reset();
        }

        /// <summary>
        /// Reloads the definition of this scheme based upon the file's current contents
        /// </summary>
        public void Reset()
        {
            // An empty file name skips loading and leaves the properties as they are.
            if (!StringUtils.IsEmpty(fileName))
            {
                ObjectUtils.LoadEntityFromFile(this, fileName);
            }
        }

        /// <summary>
        /// Adjusts all proper attributes of type <see cref="Color"/> with the provided difference
        /// </summary>
        /// <param name="hueDifference">The hue diff</param>
        public void Adjust(int hueDifference)
        {
            // A zero difference returns early, so no colour is converted at all.
            if (hueDifference == 0)
            {
                return;
            }

            Logger.Info("Adjust to {0}, schema items count {1}", hueDifference, Items.Count);

            HSL hSL = new HSL();

            for (int i = 0; i < Items.Count; i++)
            {
                for (int j = 0; j < Items[i].Attributes.Count; j++)
                {
                    // StrictType resolves the attribute's type name and throws
                    // TypeNotFoundException when the name cannot be resolved, which stops the
                    // whole loop.
                    if (Items[i].Attributes[j].StrictType == typeof(Color))
                    {
                        object oldValue = Items[i].Attributes[j].StrictTypeValue;

                        hSL =
                            ColorUtils.RGB_to_HSL(
                                (Color) Items[i].Attributes[j].StrictTypeValue);
                        // The integer difference is scaled by 255, so 51 becomes 0.2. The new
                        // colour is written back through StrictTypeValue, which stores it as a
                        // string via the attribute's TypeConverter.
                        ColorUtils.Adjust(hSL, hueDifference/255.0);
                        Items[i].Attributes[j].StrictTypeValue =
                            ColorUtils.HSL_to_RGB(hSL);

                        Logger.Debug(
                            "{2} Old value {0}, new Value {1}",
                            oldValue.ToString(),
                            Items[i].Attributes[j].StrictTypeValue.ToString(),
                            Items[i].Attributes[j].Name);

                    }
                }
            }
        }

        /// <summary>
    	/// The collection of items represented by this scheme
    	/// </summary>
        public SchemeItemCollection Items
    	{
    		get { return items;  }
    		set { items = value;  }
    	}

        protected XmlDocument GetDataForCss()
        {
            XmlDocument output = new XmlDocument();

            // The root element is named after the runtime type, for example Scheme, and the
            // css-class elements of the items go beneath it.
            output.AppendChild(output.CreateElement(this.GetType().Name));
            Items.GenerateCssData(output.DocumentElement);
            
            return output;
        }

        /// <summary>
        /// Supplies an empty SchemeItemCollection as the default for the Items property; any other
        /// name falls back to the base.
        /// </summary>
        protected override object CreateDefaultValue(String name)
        {
            if (name.Equals(ItemsPropertyName))
            {
                return new SchemeItemCollection();
            }

            return base.CreateDefaultValue(name);
        }

        public String GenerateCss()
        {
            XmlDocument input = GetDataForCss();
            XmlDocument template = new XmlDocument();
            // The stylesheet is fetched with ObjectUtils.GetAttachedFile under the
            // CssGenerationXslt name and is loaded again on every call.
            template.Load(ObjectUtils.GetAttachedFile(GetType(), CssGenerationXslt));

            String output =  XsltTransformHelper.Transform(input, template, null);

            Logger.Debug("Generate css {0}", output);

            return output;
        }
        
        public String GenerateCss(String baseFolder)
        {
            // Every "../" is replaced: with baseFolder "skins/blue/", "url(../img/a.png)" becomes
            // "url(skins/blue/img/a.png)".
            return GenerateCss().Replace("../", baseFolder);            
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Only the item collection is cleared.
            items.Clear();
        }

        #endregion
    }
}
