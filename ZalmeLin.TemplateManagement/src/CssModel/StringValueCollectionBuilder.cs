/*
 * Gathers name/value pairs into a StringValueCollection. A repeated name gets its values appended
 * with a space. When every value is empty per CssEmptyValue and the flag is set, the builder
 * returns the shared Empty instance instead.
 */
using System;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel {

    public class StringValueCollectionBuilder : IStringValueCollectionBuilder {
        /// <summary>
        /// Shared result for the all-empty case.
        /// </summary>
        public static readonly IStringValueCollection Empty = new StringValueCollection(new ArrayList(), new Hashtable());
        private bool emptyIfHasOnlyEmptyValues;

        public StringValueCollectionBuilder(bool emptyIfHasOnlyEmptyValues) {
            this.emptyIfHasOnlyEmptyValues = emptyIfHasOnlyEmptyValues;
        }

        /// <summary>
        /// The parameterless form turns on the all-empty shortcut.
        /// </summary>
        public StringValueCollectionBuilder()
            : this(true) {
        }

        private ArrayList htmlNames = new ArrayList();
        private IDictionary values = new Hashtable();
        private bool hasOnlyEmptyValues = true;

        public IStringValueCollection Result {
            get {
                if (hasOnlyEmptyValues && emptyIfHasOnlyEmptyValues) {
                    return Empty;
                }
                // Hands over the builder's own list and dictionary, not copies. A later Add or
                // Reset therefore changes a collection that was already returned.
                return new StringValueCollection(htmlNames, values);
            }
        }

        public void Reset() {
            htmlNames.Clear();
            values.Clear();
            this.hasOnlyEmptyValues = true;
        }

        #region HtmlAttributeCollectionBuilder Members

        public void Add(string htmlName, string value) {
            // Emptiness is judged on the raw value, before an empty string is replaced below.
            if (!CssEmptyValue.IsEmpty(htmlName, value)) {
                hasOnlyEmptyValues = false;
            }
            if (value == string.Empty) {
                // An empty string is stored as the empty value that CssEmptyValue gives for this
                // name.
                value = CssEmptyValue.GetEmptyValue(htmlName).ToString();
            }
            if (htmlNames.Contains(htmlName)) {
                // Example: Add("a","x") followed by Add("a","y") stores "x y" under "a", and Count
                // stays 1.
                values[htmlName] = string.Format("{0} {1}", values[htmlName], value);
            }
            else {
                htmlNames.Add(htmlName);
                values.Add(htmlName, value);
            }
        }

        public int Count {
            get {
                return htmlNames.Count;
            }
        }

        #endregion
    }
}
