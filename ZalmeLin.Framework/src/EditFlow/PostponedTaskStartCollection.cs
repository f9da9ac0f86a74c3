/*
 * Ordered list of postponed starts. StartAll starts them in insertion order and then empties the
 * list. Find returns the first start whose task is an instance of the given type.
 */
using System;
using System.Collections;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for PostponedTaskStartCollection.
	/// </summary>
	public class PostponedTaskStartCollection : ITaskStartCollection
	{
		private ArrayList starts = new ArrayList();

		public PostponedTaskStartCollection()
		{
		}

		public void Add(PostponedTaskStart taskStart)
		{
			starts.Add(taskStart);   
		}

		public void StartAll()
		{
			foreach(PostponedTaskStart start in starts)
			{
				start.Start();
			}

			starts.Clear();
		}
		
		/// <summary>
		/// Matching uses IsInstanceOfType, so passing a base type or interface also matches derived
		/// task types. Returns null when no start matches.
		/// </summary>
		public ITaskStart Find(Type taskType)
		{
			foreach(PostponedTaskStart start in starts)
			{
				if(taskType.IsInstanceOfType(start.Task))
				{
					return start;
				}
			}

			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return starts.GetEnumerator();
		}
	}
}
