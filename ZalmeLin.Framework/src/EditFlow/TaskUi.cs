/*
 * Holds a task's interface parts and navigation panes and ties them to one owner task at a time.
 * Initialize sets the owner, reuses or creates the part collection, builds fresh panes, raises
 * BeforeBindParts and then starts the part controllers. DeInitialize reverses this, and Dispose
 * also releases the parts. Callers reach parts and panes only while a task is installed, and
 * access checks, target lookups and the task UI context are all answered through the main part and
 * the part collection. Installing and removing a task both run under a lock on the instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
using NLog;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Object for Containment UserInterface Parts and theirs API like an extender.
	/// </summary>
	public class TaskUi : ITaskUi, IUiPlaceSpace, IDisposable, ITaskDependedObject, IThreadSafeUiUpdater
	{
		#region Events

		/// <summary>
		/// Raised at the start of DeInitialize, while OwnerTask still refers to the outgoing task.
		/// </summary>
		public event EventHandler DeInitializing;

		/// <summary>
		/// Raised inside Initialize after the owner task and panes are set, but before the part
		/// controllers are started, so handlers can act before binding.
		/// </summary>
		public event EventHandler BeforeBindParts;

		public event TaskUiPartChangedEventHandler PartChanged;
		#endregion


		#region Constructors

		public TaskUi(IControlItemRootDescription uiDescription)
		{
			description = uiDescription;
		}

		#endregion


		#region Notify Functions

		/// <summary>
		/// Raised only when there are subscribers. The key must be the name of a TaskUiPartName
		/// member, otherwise Enum.Parse throws an ArgumentException.
		/// </summary>
		internal void NotifyPartChanged(string key, IUiPart part, IUiPart previousPart)
		{
			if (PartChanged != null)
				PartChanged(	this, 
							new TaskUiPartChangedEventArgs(
								(TaskUiPartName)Enum.Parse(typeof(TaskUiPartName), key),
								part,
								previousPart
								));
		}
		#endregion

		#region Installation. Out Task API.

		public void Initialize(ITask task)
		{
			lock (this)
			{
				Logger.Info("Starting Initialize {0} For {1}", id, task);

				// A second Initialize first tears down the previous binding. The lock is reentrant
				// on the same thread, so the nested DeInitialize call does not block.
				if (ownerTask != null)
					DeInitialize();

				ownerTask = task;
				// Object maintanance.
				if (parts == null)
					parts = new TaskUiPartCollection(this);

				panes = new TaskUiNavigationPaneCollection(this);
				if (BeforeBindParts != null)
					BeforeBindParts(this, EventArgs.Empty);

				// Bind parts to task. Ligning...
				parts.InitPartControllers();
				Logger.Info("Initialized {0} For {1}", id, task);
			}
		}

		public void DeInitialize()
		{
			lock (this)
			{
				Logger.Info("DeInitialize {0}, Owner Task is {1}", id, ownerTask);

				if (DeInitializing != null)
					DeInitializing(this, EventArgs.Empty);

				// Only the controllers are exited here. The parts themselves stay so that a later
				// Initialize can rebind them, and only Dispose drops them.
				ownerTask = null;
				// Outcome parts and their controllers
				if (parts != null)
					parts.ExitPartControllers();

				if (panes != null)
				{
					panes.DeinitializePanes();
					panes = null;
				}
			}
		}
		#endregion

		#region IUiControllerContext Members

		public bool IsTaskUiContext
		{
			get
			{
				// True only when the main part exists and implements ITaskUiContext.
				// GetTaskUiContext casts without this check and throws InvalidCastException for a
				// main part that does not implement it.
				return MainPart != null && MainPart is ITaskUiContext;
			}
		}

		public ITaskUiContext GetTaskUiContext()
		{
			return (ITaskUiContext)MainPart;
		}
		#endregion


		private IUiPart MainPart
		{
			get
			{
				if (parts == null)
					return null;
				return parts.MainPart;
			}
		}

		#region IUiPerformer Members

		public void Dispose()
		{
			Logger.Info("Dispose TaskUi {0}", this);

			// Мы можем закрыть панель отмены явно, а объект закрыть лишь через запрос в
			// DialodUiController, где обернут Dispose на Cancel
			DeInitialize();

			if (parts != null)
			{
				parts.ReleasePartsPlaces();
				parts = null;
			}

			if (panes != null)
			{
				panes.DeinitializePanes();
				panes = null;
			}
			GC.SuppressFinalize(this);
		}

		public ITask OwnerTask
		{
			get
			{
				return ownerTask;
			}
		}

		public ITaskUiPartCollection Parts
		{
			get
			{
				try
				{
					// Reading Parts with no task installed, such as after DeInitialize, throws.
					// The exception is logged as a warning and rethrown unchanged.
					if (ownerTask == null)
						throw new NullReferenceException("Task not installed. \"" + this + "\". ");
					
					return parts;
				}
				catch (Exception ea)
				{
					Logger.WarnException("NullReferenceException",ea);
					throw;
				}
			}
		}

		public ITaskUiNavigationPaneCollection Panes
		{
			get
			{
				if (ownerTask == null)
					throw new NullReferenceException("Task not installed. \"" + this + "\". ");
					
				return panes;
			}
		}

		public IControlItemRootDescription Description
		{
			get
			{
				return description;
			}
		}
		#endregion


		#region Object Properties

		public override string ToString()
		{
			return "[TaskUi:"
				+ "{"
				+ "Id:" + id
				+ ", Task:" + ownerTask
				+ ", Desciprion: " + description
				+ "}"
				+ "]";
		}
		#endregion


		#region IUiStreamer Members

		public IComponent FindTargetUi(string key)
		{
			return parts.FindTargetUi(key);
		}


		public IComponent FindTargetUi(Enum key)
		{
			// Enum keys are looked up by their member name.
			return FindTargetUi(key.ToString());
		}

		public ICollection TargetUiKeys
		{
			get
			{
				return parts.TargetUiKeys;
			}
		}
		#endregion


		#region IUiPermission Members

		public bool IsAccesibleForUser
		{
			get
			{
				// No installed task or no parts means no access; otherwise the part collection
				// decides.
				if (ownerTask == null)
					return false;

				if (parts == null)
					return false;

				return parts.IsAccesibleForUser;
			}
		}
		#endregion


		#region IUiPerformer Members

		public string Id
		{
			get
			{
				return id;
			}
		}
		#endregion


		#region IThreadSafeUiUpdater Members

		public void Invoke(Delegate method, object sender, EventArgs e)
		{
			// IsInvokationControlReady always returns false, so the delegate always runs directly
			// on the calling thread through DynamicInvoke, with this TaskUi as the sender in place
			// of the given one.
			if (IsInvokationControlReady)
			{
				try
				{
					InvokationControl.Invoke(method, new object[] { this, e } );
				}
				catch
				{
					if (IsInvokationControlReady)
						throw;
				}
			}
			else
			{
				method.DynamicInvoke(new object[] { this, e } );
			}
		}

		private Control InvokationControl
		{
			get
			{
				if (parts == null || parts.MainPart == null)
					return null;
				return parts.MainPart.Control;
			}
		}

		private bool IsInvokationControlReady
		{
			get
			{
				return false;
			}
		}

		public bool IsUiSafeCall(object sender)
		{
			return true;
		}
		#endregion

		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TaskUi));		

		/// <summary>
		/// A fresh key per instance, fixed for its lifetime and reported by Id and ToString.
		/// </summary>
		private string id = KeyService.GenerateKey();

		/// <summary>
		/// Outer task owner
		/// </summary>
		private ITask ownerTask;

		/// <summary>
		/// Task containment
		/// </summary>
		private TaskUiPartCollection parts = null;

		/// <summary>
		/// Task Panes
		/// </summary>
		private TaskUiNavigationPaneCollection panes = null;

		/// <summary>
		/// its state to create
		/// </summary>
		private IControlItemRootDescription description;
	}
}
