using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// The resources of a task: components registered by the task (image lists) and strings.
	/// A string key is looked up in the task description's strings, then, for a key starting with
	/// '#', in the strings of the task's assembly.
	/// </summary>
	public class TaskResourceCollection : ITaskResourceCollection
	{
		private Task task;
		private Hashtable keyToComponent = new Hashtable();

		public TaskResourceCollection(Task task)
		{
			this.task = task;
		}

		public void Override(string key, IComponent component)
		{
			keyToComponent[key] = component;
		}

		public ImageList RequireImageList(string key)
		{
			ImageList imageList = keyToComponent[key] as ImageList;
			if (imageList == null)
			{
				throw new ArgumentException("Image list with key \"" + key + "\" not found in \"" + task + "\".");
			}
			return imageList;
		}

		private string FindString(string key)
		{
			string text = null;
			if (task.Context != null)
			{
				text = task.Context.TaskStrings[key];
			}
			if (text == null && key.StartsWith("#"))
			{
				text = key;
			}
			if (text != null && text.StartsWith("#"))
			{
				text = ResourceMgr.GetRS(task.GetType(), text);
			}
			return text;
		}

		public string RequireString(string key)
		{
			string text = FindString(key);
			if (text == null)
			{
				throw new ArgumentException("String with key \"" + key + "\" not found in \"" + task + "\".");
			}
			return text;
		}

		public string RequireString(Enum key)
		{
			return RequireString(key.ToString());
		}

		public string FormatString(string key, params object[] args)
		{
			return string.Format(RequireString(key), args);
		}

		public string FormatString(Enum key, params object[] args)
		{
			return FormatString(key.ToString(), args);
		}

		public bool Contains(Enum key)
		{
			return Contains(key.ToString());
		}

		public bool Contains(string key)
		{
			return keyToComponent.Contains(key) || (task.Context != null && task.Context.TaskStrings[key] != null);
		}
	}
}
