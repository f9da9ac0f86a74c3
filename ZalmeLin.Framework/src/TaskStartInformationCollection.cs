/*
 * Keeps task start entries in the order they were added, without checking for duplicates; the
 * indexer casts each entry back to TaskStartInformation.
 */
using System;
using System.Collections;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Ordered list of <see cref="TaskStartInformation"/>.
	/// </summary>
	public class TaskStartInformationCollection : CollectionBase
	{
		public TaskStartInformationCollection()
		{
		}

		/// <summary>
		/// Returns the index of the new entry.
		/// </summary>
		public int Add(TaskStartInformation taskStartInformation)
		{
			return List.Add(taskStartInformation);
		}

		public TaskStartInformation this[int index]
		{
			get { return (TaskStartInformation)List[index]; }
		}
	}
}
