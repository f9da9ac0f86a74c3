/*
 * Holds a format's file extensions as strings and turns them into a semicolon-separated wildcard
 * list, so .jpg and .png become *.jpg;*.png.
 */
using System.Text;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.MediaLibraryManagement.Formats {
	/// <summary>
	/// Summary description for ExtensionCollection.
	/// </summary>
	public class ExtensionCollection : ListEntityObject {

		public ExtensionCollection() : base(typeof(string), false) {
		}

		public bool Contains(string extension) {
			return InternalContains(extension);
		}

		public override string ToString() {
			StringBuilder result = new StringBuilder();
			foreach(string extension in this) {
				// The separator goes only between entries, so an empty collection gives an empty
				// string.
				if(result.Length > 0) {
					result.Append(";");
				}
				result.Append("*");
				result.Append(extension);
			}
			return result.ToString();
		}
	}
}
