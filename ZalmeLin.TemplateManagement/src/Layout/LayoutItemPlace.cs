/*
 * Read-only pair of a container id and an index, where a negative index means any position.
 */
using System;

namespace ZalmeLin.TemplateManagement.Layout {

	public class LayoutItemPlace {
		private string containerId;
		private int index;

		/// <summary>
		/// Index -1 makes AnyIndex true.
		/// </summary>
		public LayoutItemPlace(string containerId) : this(containerId, -1) {
		}

		public LayoutItemPlace(string containerId, int index) {
			this.containerId = containerId;
			this.index = index;
		}

		public string ContainerId {
			get { return containerId; }
		}

		public int Index {
			get { return index; }
		}

		public bool AnyIndex {
			// Any negative value counts, not just -1.
			get { return index < 0; }
		}
	}
}
