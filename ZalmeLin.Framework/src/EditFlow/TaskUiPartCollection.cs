using System;
using System.Collections;
using System.ComponentModel;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow.Descriptions;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// The ui parts of a TaskUi, keyed by the keys of their descriptions. The parts are created
	/// from the UiPartControlItem children of the task ui description (PartClassName), bound to
	/// the owner task by InitPartControllers and unbound by ExitPartControllers.
	/// </summary>
	public class TaskUiPartCollection : ITaskUiPartCollection
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TaskUiPartCollection));

		private TaskUi taskUi;
		private Hashtable keyToPart = new Hashtable();
		private ArrayList orderedKeys = new ArrayList();

		public TaskUiPartCollection(TaskUi taskUi)
		{
			this.taskUi = taskUi;
			CreateParts();
		}

		private void CreateParts()
		{
			if (taskUi.Description == null)
			{
				return;
			}
			foreach (IControlItemDescription item in taskUi.Description.Children)
			{
				if (item is UiPartControlItem)
				{
					IUiPart part = (IUiPart)ReflectionUtils.CreateObject(((UiPartControlItem)item).PartClassName, typeof(IUiPart));
					part.Description = item;
					Add(item.Key, part);
				}
			}
		}

		private void Add(string key, IUiPart part)
		{
			if (!keyToPart.Contains(key))
			{
				orderedKeys.Add(key);
			}
			keyToPart[key] = part;
		}

		public IUiPart this[string key]
		{
			get
			{
				return (IUiPart)keyToPart[key];
			}
			set
			{
				IUiPart previousPart = this[key];
				if (previousPart == value)
				{
					return;
				}
				if (value == null)
				{
					keyToPart.Remove(key);
					orderedKeys.Remove(key);
				}
				else
				{
					Add(key, value);
					if (taskUi.OwnerTask != null && value.GetController() != taskUi.OwnerTask)
					{
						value.SetController(taskUi.OwnerTask);
					}
				}
				taskUi.NotifyPartChanged(key, value, previousPart);
			}
		}

		public IUiPart this[Enum key]
		{
			get { return this[key.ToString()]; }
			set { this[key.ToString()] = value; }
		}

		/// <summary>
		/// The Center part, or the first part when the task has no Center part.
		/// </summary>
		public IUiPart MainPart
		{
			get
			{
				IUiPart center = this[TaskUiPartName.Center];
				if (center != null || orderedKeys.Count == 0)
				{
					return center;
				}
				return this[(string)orderedKeys[0]];
			}
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList parts = new ArrayList(orderedKeys.Count);
			foreach (string key in orderedKeys)
			{
				parts.Add(keyToPart[key]);
			}
			return parts.GetEnumerator();
		}

		public void InitPartControllers()
		{
			foreach (IUiPart part in this)
			{
				Logger.Debug("Bind part {0} to {1}", part, taskUi.OwnerTask);
				part.SetController(taskUi.OwnerTask);
			}
		}

		public void ExitPartControllers()
		{
			foreach (IUiPart part in this)
			{
				part.SetController(null);
			}
		}

		/// <summary>
		/// Releases the places of the parts and disposes them.
		/// </summary>
		public void ReleasePartsPlaces()
		{
			foreach (IUiPart part in this)
			{
				part.ReleasePlace();
				part.Dispose();
			}
			keyToPart.Clear();
			orderedKeys.Clear();
		}

		public IComponent FindTargetUi(string key)
		{
			foreach (IUiPart part in this)
			{
				if (part is IUiPlaceSpace)
				{
					IComponent targetUi = ((IUiPlaceSpace)part).FindTargetUi(key);
					if (targetUi != null)
					{
						return targetUi;
					}
				}
			}
			return null;
		}

		public ICollection TargetUiKeys
		{
			get
			{
				ArrayList keys = new ArrayList();
				foreach (IUiPart part in this)
				{
					if (part is IUiPlaceSpace)
					{
						keys.AddRange(((IUiPlaceSpace)part).TargetUiKeys);
					}
				}
				return keys;
			}
		}

		/// <summary>
		/// True when the main part is placed and visible.
		/// </summary>
		public bool IsAccesibleForUser
		{
			get
			{
				IUiPart mainPart = MainPart;
				if (mainPart == null)
				{
					return false;
				}
				return mainPart.IsPlaced && !mainPart.Control.IsDisposed && mainPart.Control.Visible;
			}
		}
	}
}
