/*
 * Entity naming a container and a position inside it.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework;
using NLog;

namespace ZalmeLin.TemplateManagement.Layout
{
	public class ContentBlockLocation : EntityObject {

		private string containerId;
		private int index;

		public ContentBlockLocation(string containerId, int index) {
			this.containerId = containerId;
			this.index = index;
		}

		/// <summary>
		/// Leaves the index at -1.
		/// </summary>
		public ContentBlockLocation(string containerId) : this(containerId, -1)
		{
		}

		/// <summary>
		/// The parameterless form leaves the container id null and the index 0.
		/// </summary>
		public ContentBlockLocation() {
		}

		public string ContainerId {
			get {
				return containerId;
			}
			set {
				containerId = value;
			}
		}

		public int Index {
			get { 
				return index;
			}
			set { 
				index = value;
			}
		}
	}
}
