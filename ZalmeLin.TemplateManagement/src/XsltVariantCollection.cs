/*
 * Dictionary of XsltVariant entries keyed by XsltName that remaps XSLT URIs to their variant file
 * names.
 */
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement
{
	public class XsltVariantCollection : AbstractDictionaryEntityObject, IXsltVariantCollection
	{
        #region Ctor
        public XsltVariantCollection() : base(typeof(XsltVariant), false)
        {
        }
        #endregion

		#region Overrided methods
		protected override object GetItemKey(object item)
		{
			return(((XsltVariant)item).XsltName);
		}
		#endregion
		#region IXsltVariantCollection
		/// <summary>
		/// A URI matching a registered XsltName key maps to that variant's CustomXsltName; any
		/// other URI is returned unchanged.
		/// </summary>
		public string MapUri(string relativeUri)
		{
			XsltVariant found = (XsltVariant) this.GetItemByKey(relativeUri);
			if (found == null)
			{
				return relativeUri;
			}
			return found.CustomXsltName;
		}
		#endregion

		/// <summary>
		/// Entries are keyed through GetItemKey, so each one is stored under its XsltName.
		/// </summary>
		public void Add(XsltVariant variant)
		{
			base.InternalAdd(variant);
		}
	}
}
