/*
 * Holds the built-in webpage location rules in a lazily created shared instance that
 * WebpagePattern reads through GetInstance.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement
{
	public class WebpageLocationRuleManager  : EntityObject
	{
        private static WebpageLocationRuleManager singletonInstance = null;

		#region Props
		public WebpageLocationRuleCollection Rules
		{
			get { return rules; }
			set { rules = value; }
		}
		#endregion

        /// <summary>
        /// The initializer runs before the constructor body, so RestoreBuiltInEntity works on an
        /// empty collection rather than null.
        /// </summary>
        private WebpageLocationRuleCollection rules = new WebpageLocationRuleCollection();

		#region Ctor
        public static WebpageLocationRuleManager GetInstance()
        {
            if (singletonInstance == null)
            {
                singletonInstance = new WebpageLocationRuleManager();
            }
            return singletonInstance;
        }

		/// <summary>
		/// Public, so other instances can be created; each runs the restore on itself, and only
		/// GetInstance returns the shared one.
		/// </summary>
		public WebpageLocationRuleManager()
		{
			ZalmeLin.Framework.EntityUtils.RestoreBuiltInEntity(this);
		}
		#endregion
	}
}
