/*
 * Generates new string identifiers for the three media entity types. Each identifier is the type's
 * two-letter prefix, an underscore, and a fresh GUID whose hyphens are turned into underscores.
 */
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement {
    using System;
    using ZalmeLin.Framework.EntityFlow;
    using ZalmeLin.Framework.MediaLibraryService;

    using System.Collections;

    public class IdService : EntityObject, IIdService {
        private IDictionary typeToPrefix = new Hashtable();
        public IdService() {
            typeToPrefix.Add(typeof(MediaLibrary), "ml");
            typeToPrefix.Add(typeof(MediaFile), "mf");
            typeToPrefix.Add(typeof(MediaUsage), "mu");
        }
        public string Create(Type objectType) {
            // The Hashtable lookup matches the exact Type and yields null for any other type,
            // including subclasses; the check below turns that null into an exception.
            string prefix = (string ) typeToPrefix[objectType];
            if(prefix == null) {
                throw new ArgumentOutOfRangeException("objectType", objectType, "Not found");
            }
            return string.Format("{0}_{1}", prefix, Guid.NewGuid().ToString().Replace('-', '_'));
        }
    }
}
