/*
 * Single shared list of core layout entries, filled from the built-in entity store when it is
 * first created. Lookup is by name.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework;
using NLog;

namespace ZalmeLin.TemplateManagement.Layout
{
    public class CoreLayoutInformationCollection : ListEntityObject
    {
        private CoreLayoutInformationCollection()
            :
            base(typeof (ICoreLayoutInformation), false)
        {
            // Fills the list from the built-in data during construction.
            ZalmeLin.Framework.EntityUtils.RestoreBuiltInEntity(this);
        }

        private static CoreLayoutInformationCollection singletonInstance = null;

        public static CoreLayoutInformationCollection GetInstance()
        {
            // Built on the first call and reused after that.
            if (singletonInstance == null)
            {
                singletonInstance = new CoreLayoutInformationCollection();
            }
            return singletonInstance;
        }

        /// <summary>
        /// Linear scan by exact name. It throws ArgumentException when nothing matches, rather than
        /// returning null.
        /// </summary>
        public ICoreLayoutInformation this[string name]
        {
            get
            {
                foreach (ICoreLayoutInformation i in this)
                {
                    if (i.Name == name)
                    {
                        return i;
                    }
                }
                throw new ArgumentException("LayoutInformation with name \"" + name + "\" not found.");
            }
        }
    }
}
