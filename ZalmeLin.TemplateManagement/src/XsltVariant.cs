/*
 * Entity pairing an XSLT file name with a variant label, from which it derives the file name of
 * the variant's XSLT.
 */
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement
{
	public class XsltVariant : EntityObject
	{
		public XsltVariant()
		{
		}

		#region Props
		public string XsltName
		{
			get { return this.xsltName; }
			set { this.xsltName = value; }
		}

		public string Variant
		{
			get { return this.variant; }
			set { this.variant = value; }
		}

		/// <summary>
		/// Formatted as the name without its extension, an '@', the variant, then the original
		/// extension from Path.GetExtension; a name with no extension gets none appended.
		/// </summary>
		public string CustomXsltName
		{
			get
			{
				string nameBase = FileUtils.RemoveExtension(this.XsltName);
				string extension = System.IO.Path.GetExtension(this.XsltName);
				return string.Format("{0}@{1}{2}", nameBase, this.variant, extension);
			}
		}
		#endregion

		#region Fields
		string xsltName;
		string variant;
		#endregion
	}
}
