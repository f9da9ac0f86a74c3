/*
 * Keeps a scheme as CSS text parsed into a Css model instead of a list of items. The original text
 * comes from a file or a string at construction and is parsed by Reset. Parse swaps in a model
 * built from other text without touching that original. Adjust edits colour values inside the
 * parsed rules, and GenerateCss returns the model's current text. The output therefore reflects
 * every adjustment made since the last Reset or Parse.
 */
using System;
using System.Drawing;
using System.IO;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
    /// <summary>
    /// The object representative of a scheme
    /// </summary>
    public class Scheme2 : AbstractEntity, IScheme
    {
        private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(Scheme));
        private static readonly String ItemsPropertyName = "Items";
        
        /// <summary>
        /// The collection of items represented by this scheme
        /// </summary>
        private SchemeItemCollection items;

        /// <summary>
        /// The original css of the scheme
        /// </summary>
        private string originalCss;

        /// <summary>
        /// This is null until Reset or Parse runs, and the parameterless constructor leaves it
        /// null. Parse must therefore be called before Adjust, GenerateCss or Dispose.
        /// </summary>
        private Css css = null;

        public Scheme2(FileInfo file)
        {
            // The whole file is read as text before parsing.
            using(StreamReader r = new StreamReader( file.OpenRead() ) ){
                originalCss = r.ReadToEnd();
                r.Close();
            }

            Reset();
        }

        public Scheme2()
        {
        }

        public Scheme2(string originalCss)
        {
            this.originalCss = originalCss;
            Reset();
        }

        public void Parse(string cssText)
        {
            css = new Css();
            css.Parse(cssText);
        }
        
        /// <summary>
        /// Reloads the definition of this scheme based upon the original css
        /// </summary>
        public void Reset()
        {
            // Reparsing originalCss discards all adjustments made since. Text given to Parse is
            // not kept, so Reset returns to the CSS supplied at construction.
            css = new Css();
            css.Parse(originalCss);
        }

        /// <summary>
        /// Adjusts all proper attributes of type <see cref="Color"/> with the provided difference
        /// </summary>
        /// <param name="hueDifference">The hue diff</param>
        public void Adjust(int hueDifference)
        {
            // Unlike Scheme.Adjust, a zero difference is not skipped, so each colour is still
            // converted to HSL and back.
            Logger.Info("Adjust to {0}", hueDifference);

            HSL hSL = new HSL();
            Color oldValue;
            Color newValue;
            foreach( CssRule rule in css.Rules)
            {
                foreach(ICssAttribute attribute in rule.Style.Attributes){
                    // Attributes left at their default value are skipped, so only colours actually
                    // set in the CSS are shifted.
                    if( IsColorAttribute(attribute.HtmlName ) && !attribute.Value.IsDefault)
                    {
                        oldValue = (Color) attribute.Value.DesignValue;

                        hSL = ColorUtils.RGB_to_HSL(oldValue);
                        ColorUtils.Adjust(hSL, hueDifference / 255.0);
                        newValue = ColorUtils.HSL_to_RGB(hSL);
                        // ConvertFrom turns the Color into the attribute's own value type before
                        // it replaces the old value.
                        attribute.Value = attribute.ConvertFrom( newValue );

                        Logger.Debug("Old value {0}, new Value {1}",
                            oldValue, newValue);
                    }
                }
            }
        }

        private bool IsColorAttribute(String htmlName)
        {
            // A case-sensitive substring match: color, background-color and border-top-color all
            // count.
            return htmlName.IndexOf("color") != -1;
        }

        /// <summary>
        /// The collection of items represented by this scheme
        /// </summary>
        public SchemeItemCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Returns an empty SchemeItemCollection as the default for Items, as Scheme does; any
        /// other name goes to the base.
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
            return css.CssText;
        }
        
        public String GenerateCss(String baseFolder)
        {
            return GenerateCss().Replace("../", baseFolder);            
        }

        public Css Css
        {
            get{
                return css;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            css.Dispose();
        }

        #endregion
    }
}
