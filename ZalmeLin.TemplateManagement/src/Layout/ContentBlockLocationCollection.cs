/*
 * Entity list of content block locations whose first entry serves as the default.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.Layout {

	public class ContentBlockLocationCollection : ListEntityObject {

		public ContentBlockLocationCollection() : base(typeof(ContentBlockLocation), false) {
		}

		public ContentBlockLocation this[int index] {
			get {
				return (ContentBlockLocation)InternalGetItem(index);
			}
		}


		/// <summary>
		/// Returns the first location added, or null when the list is empty.
		/// </summary>
		public ContentBlockLocation DefaultLocation {
			get {
				if (Count == 0) return null;
				return this[0];
			}
		}

		public void Add(ContentBlockLocation location) {
			InternalAdd(location);
		}

		public void Remove(ContentBlockLocation location) {
			InternalRemove(location);
		}

		/// <summary>
		/// Linear scan using string equality on the id. It returns the first match, or null when
		/// none matches.
		/// </summary>
		public ContentBlockLocation GetLocationByContainerId(string containerId) {
			foreach (ContentBlockLocation i in this) {
				if (i.ContainerId == containerId) {
					return i;
				}
			}
			return null;
		}


	}
}
