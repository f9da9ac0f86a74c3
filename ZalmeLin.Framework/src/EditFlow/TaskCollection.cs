/*
 * An ordered list of the tasks belonging to one owner task, with adding and removing limited to
 * this assembly. The bulk operations (close queries, cancel, finish) loop over a copy of the list,
 * so the loop is unaffected if a task's QueryClose, Cancel or Finish changes this collection.
 */
using System;
using System.Collections;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for TaskCollection.
	/// </summary>
	public class TaskCollection : ITaskCollection
	{
		public TaskCollection(ITask owner)
		{
			this.owner = owner;
		}

		public ITask this[int index]
		{
			get
			{
				return (ITask)items[index];
			}
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		#region Internal

		internal void Add(ITask task)
		{
			items.Add(task);
		}

		internal void Remove(ITask task)
		{
			items.Remove(task);
		}

		#endregion
		#region Private

		ITask owner;
		ArrayList items = new ArrayList();
		#endregion

		#region ITaskCollection Members

		public IList CreateTaskListCopy()
		{
			return new ArrayList(items);
		}

		/// <summary>
		/// Stops at the first task that refuses to close; the tasks after it are not asked.
		/// </summary>
		public bool QueryCloseAll()
		{
			foreach(ITask task in CreateTaskListCopy())
			{
				if(!task.QueryClose())
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Tasks that can close silently are skipped, so only the others are asked.
		/// </summary>
		public bool QueryCloseAllThanCannotCloseSilently() 
		{
			foreach(ITask task in CreateTaskListCopy())
			{
				if(!task.CanCloseSilently && !task.QueryClose())
				{
					return false;
				}
			}
			return true;
		}

		public void CancelAll()
		{
			foreach(ITask task in CreateTaskListCopy())
			{
				task.Cancel();
			}
		}

		public void FinishAll()
		{
			foreach(ITask task in CreateTaskListCopy())
			{
				task.Finish();
			}
		}

		/// <summary>
		/// Iterates the live list rather than a copy, so Validate must not add or remove tasks
		/// here.
		/// </summary>
		public void ValidateAll()
		{
			foreach(ITask task in this)
			{
				task.Validate();
			}
		}

		/// <summary>
		/// Matches the exact runtime type, so a subclass of taskType is not found; the first match
		/// wins.
		/// </summary>
		public ITask Find(System.Type taskType)
		{
			foreach(ITask task in items)
			{
				if(task.GetType() == taskType)
				{
					return task;
				}
			}
			return null;
		}

		public ITask Require(System.Type taskType)
		{
			ITask task = Find(taskType);
			if(task == null)
			{
				throw new Exception("GroupTask \""+taskType+"\"  not found in \""+owner+"\"");
			}
			return task;
		}

		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		public void CheckOutOfDate()
		{
			foreach(ITask task in items)
			{
				task.CheckOutOfDate();
			}
		}

		/// <summary>
		/// True as soon as any task's action is not View; an empty collection gives false.
		/// </summary>
		public bool HasNonViews
		{
			get
			{
				foreach(ITask t in items)
				{
					if(t.Context.TaskAction != TaskAction.View)
					{
						return true;
					}
				}
				return false;
			}
		}
		#endregion
	}
}
