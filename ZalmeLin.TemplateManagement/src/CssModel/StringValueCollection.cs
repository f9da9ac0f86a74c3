/*
 * Read-only lookup from html names to string values, filled by StringValueCollectionBuilder with
 * an ordered name list and a dictionary of values.
 */
using System;
using System.Collections;

namespace ZalmeLin.TemplateManagement.CssModel {

    public class StringValueCollection : AbstractStringValueCollection {
        private ICollection htmlNames;
        /// <summary>
        /// The constructor replaces this initial table with the one it is given.
        /// </summary>
        private IDictionary values = new Hashtable();

        internal StringValueCollection(ICollection htmlNames, IDictionary values) {
            this.htmlNames = htmlNames;
            this.values = values;
        }

        public override string this[string htmlName] {
            get {
                string value = (string)values[htmlName];
                // A missing key and a stored null look the same here; both throw
                // ArgumentOutOfRangeException with the type name as the message.
                if (value == null) {
                    throw new ArgumentOutOfRangeException("htmlName", htmlName, GetType().FullName);
                }
                return value;
            }
        }

        public override ICollection HtmlNames {
            get {
                return htmlNames;
            }
        }
    }
}
