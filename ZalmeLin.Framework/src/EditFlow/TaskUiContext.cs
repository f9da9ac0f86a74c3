/*
 * A UiPart that hosts a task's UI. Install swaps the installed ITaskUi and places each of its
 * parts into the target control registered under the part's key. It then follows PartChanged to
 * reposition parts and DeInitializing to detach. Place layout is suspended during a swap and
 * resumed in finally. Subclasses register targets and can extend install and uninstall through the
 * Additional hooks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using NLog;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow
{
	public class TaskUiContext : UiPart, ITaskUiContext
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TaskUiContext));

		#region Installing event
		public event EventHandler Installing;
		protected virtual void OnInstalling(EventArgs e) { if (Installing != null) Installing(this, e); }
		#endregion
		#region Installed event
		public event EventHandler Installed;
		protected virtual void OnInstalled(EventArgs e) { if (Installed != null) Installed(this, e); }
		#endregion

		private System.ComponentModel.Container components = null;

		public TaskUiContext()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private ITaskUi taskUi = null;
		public void Install(ITaskUi taskUi) 
		{
			// Installing the same UI again does nothing, including null over null.
			if (this.taskUi == taskUi)
				return;

			try
			{
				// Targets are registered lazily, before the first lookup.
				EnsureTargetUiRegistered();
				this.SuspendPlaces();
				if (this.taskUi != null)
				{
					// The old UI is fully removed before the new one is placed.
					PerformUnInstallTaskUi();
					AdditionalUnInstallTaskUi();
				}

				this.taskUi = taskUi;
				
				if (this.taskUi != null)
				{
					// Installing is raised only for a non-null UI, while Installed follows any
					// change, including removal.
					OnInstalling(EventArgs.Empty);
					PerformInstallTaskUi();
					AdditionalInstallTaskUi();
				}
			}
			finally
			{
				// Places resume even if a step throws; Installed is then not raised.
				this.ResumePlaces(true);
			}

			this.OnInstalled(EventArgs.Empty);
		}

		public ITaskUi TaskUi { get { return this.taskUi; } }

		protected void PerformInstallTaskUi()
		{
			taskUi.DeInitializing += new EventHandler(taskUi_BeforeDispose);
			taskUi.PartChanged += new TaskUiPartChangedEventHandler(taskUi_PartChanged);

			IComponent component;
			foreach (IUiPart part in taskUi.Parts)
			{
				// The target is found by the key of the part's description.
				component = FindTargetUi(part.Description.Key);
				// A null component casts to null; a component that is not a Control throws
				// InvalidCastException.
				Control componentControl = (Control)component;
				if (componentControl != null)
					part.PlaceIn(componentControl, true);
				else
					Logger.Warn("Place\t for the part {0} not found in {1}", part, this);
			}
		}

		protected void PerformUnInstallTaskUi()
		{
			taskUi.DeInitializing -= new EventHandler(taskUi_BeforeDispose);
			taskUi.PartChanged -= new TaskUiPartChangedEventHandler(taskUi_PartChanged);
			
			// Releases every part so that the host controls are free for the next UI.
			foreach (IUiPart part in taskUi.Parts)
				part.ReleasePlace(true);
		}

		private void taskUi_PartChanged(object sender, TaskUiPartChangedEventArgs e)
		{
			this.TaskUiPartChanged(e.PartName, e.Part, e.PreviousPart);
		}

		private void TaskUiPartChanged(TaskUiPartName partName, IUiPart part, IUiPart previousPart)
		{
			Control partParent = (Control)this.FindTargetUi(partName);
			// The batch groups the release and placement into one layout change.
			using (new BatchControlLayoutChange(partParent)) // some problem with redraw center part
			{
				// The previous part leaves before the new one arrives in the same parent.
				if (previousPart != null)
					previousPart.ReleasePlace(true);
				if (part != null)
					part.PlaceIn(partParent, true);
			}
		}

		protected virtual void AdditionalInstallTaskUi()
		{
		}

		protected virtual void AdditionalUnInstallTaskUi()
		{
		}

		private void taskUi_BeforeDispose(object sender, EventArgs e)
		{
			// Ignores notices from a UI that is no longer installed.
			if (this.taskUi != sender)
				return;

			try
			{
				this.SuspendPlaces();
				if (taskUi != null)
				{
					PerformUnInstallTaskUi();
					AdditionalUnInstallTaskUi();
				}
				taskUi = null;

				// Installed reports the removal to listeners; here it is raised inside try, before
				// places resume.
				this.OnInstalled(EventArgs.Empty);
			}
			finally
			{
				this.ResumePlaces(true);
			}
		}
	}
}
