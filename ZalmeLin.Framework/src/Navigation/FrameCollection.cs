/*
 * Read-only view of frames for consumers, with adding and removing kept internal.
 */
using System.Collections;

namespace ZalmeLin.Framework.Navigation
{
	internal class FrameCollection : IFrameCollection
	{
		private ArrayList frames = new ArrayList();
		
		public FrameCollection()
		{
		}

		public IFrame this[int index]
		{ 
			get { return (IFrame)frames[index]; }
		}

		public IFrame this[string name]
		{
			get 
			{
				// Linear search using case-sensitive string Equals; the first frame with the name
				// wins, and an unknown name throws ArgumentException rather than returning null.
				foreach (IFrame frame in frames)
				{
					if (frame.Name.Equals(name)) 
					{
						return frame;
					}
				}
                string msg = "Frame with name \"{0}\" not found.";
				throw new System.ArgumentException(string.Format(msg, name));
			}		
		}

		
		internal int Add(IFrame frame)
		{
			return frames.Add(frame);
		}

		internal void Remove(IFrame frame)
		{
			frames.Remove(frame);
		}

		public int Count 
		{
			get { return frames.Count; }
		}
	
		public IEnumerator GetEnumerator()
		{
			return frames.GetEnumerator();
		}		
	}
}
