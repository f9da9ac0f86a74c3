/*
 * Read-only copy of a set of Janus ExplorerBarGroups that can be looked up by key or position and
 * enumerated.
 */
using System;
using System.Collections;
using Janus.Windows.ExplorerBar;

namespace ZalmeLin.Framework.Components
{
	public class StandaloneExplorerBarGroupCollection:IEnumerable
	{
		ArrayList groups;

		public StandaloneExplorerBarGroupCollection(ICollection initialGroups)
		{
			this.groups = new ArrayList(initialGroups);
		}
		public ExplorerBarGroup this[string key]
		{
			get
			{
				foreach(ExplorerBarGroup gr in this.groups)
				{
					// Case-sensitive match on Key; the first match wins, and an unknown key throws
					// instead of returning null.
					if(gr.Key==key)
						return gr;
				}
				throw new ArgumentException("Group with key \"" + key + "\" not found.");
			}
		}

		public ExplorerBarGroup this[int index]
		{
			get {return (ExplorerBarGroup) this.groups[index];}
		}
		public IEnumerator GetEnumerator()
		{
			return this.groups.GetEnumerator();
		}

	}
}
