// Stand-in for Janus.Windows.Common.Layouts (commercial library, not available): a named object
// that a grid layout string refers to (for example an image list stream).
using System;
using System.Collections;

namespace Janus.Windows.Common.Layouts
{
	public class JanusLayoutReference
	{
		private string key;
		private object instance;

		public JanusLayoutReference(string key, object instance)
		{
			this.key = key;
			this.instance = instance;
		}

		internal string Key
		{
			get { return key; }
		}

		internal object Instance
		{
			get { return instance; }
		}
	}

	public class JanusLayoutReferenceCollection : CollectionBase
	{
		public void AddRange(JanusLayoutReference[] references)
		{
			foreach (JanusLayoutReference reference in references)
			{
				List.Add(reference);
			}
		}

		internal JanusLayoutReference this[string key]
		{
			get
			{
				foreach (JanusLayoutReference reference in List)
				{
					if (reference.Key == key)
					{
						return reference;
					}
				}
				return null;
			}
		}
	}
}
