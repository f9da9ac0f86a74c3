/*
 * A bound page that can be moved into a host control and back out. PlaceIn releases any former
 * host, adds the part docked to fill, and restores splitter positions from a per-part registry
 * path. ReleasePlace saves those positions and removes the part, and Dispose also releases it.
 * Binding to a Task also installs the task UI's navigation panes into target controls that a
 * subclass registers by key in RegistryTargetUis, which runs once, on first need. SuspendPlaces
 * and ResumePlaces suspend and resume those targets in registration order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow.ControlLayoout;

namespace ZalmeLin.Framework.EditFlow
{
    /// <summary>
    /// Incapsulate one Control or window, that could be placed in another place. It's Please, for one or more pieces of big edit screen
    /// 
    /// </summary>
    public class UiPart: ControlledPage, IUiPart, IUiPlaceSpace, ZalmeLin.Framework.Navigation.IPage
    {
        /// <summary>
        /// One shared instance, created when the type is first used.
        /// </summary>
        public static readonly UiPart NullUiPart = new UiPart();

        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (UiPart));
        
        /// <summary>
        /// The host control. PlaceIn sets it, and ReleasePlace clears it even when the part is not
        /// removed from the host.
        /// </summary>
        private Control place;

        /// <summary>
        /// True only after PlaceIn completes; ReleasePlace checks it first, so releasing an
        /// unplaced part does nothing.
        /// </summary>
        private bool isPlaced;

        private SplitterManager splitterManager = new SplitterManager();

        [Browsable(false)]
        public IControlItemDescription Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
        /// Window state of a part window in a parent/container view
        /// Used if some part is a window.
        /// It is bad design and could be changed by
        /// ISizable interface override/refactoring.
        /// </summary>
        public virtual FormWindowState WindowState
        {
            get { return FormWindowState.Normal;}
        }

        public virtual Size MininumSize
        {
            get { return Size.Empty;}
        }
        private IControlItemDescription description;

        string ZalmeLin.Framework.Navigation.IPage.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        public void PlaceIn(Control place)
        {
            this.PlaceIn(place, false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // Registers this part's controls with the splitter manager once the part has loaded.
            this.splitterManager.Registry(this);
        }

        public void PlaceIn(Control place, bool batch)
        {
            // Placing into the current host again does nothing, so the layout is neither saved nor
            // reloaded.
            if (this.place == place)
                return;

            // Saves the layout and detaches from the old host before taking the new one.
            this.ReleasePlace(batch);
            this.place = place;

            try
            {
                // In batch mode the caller handles SuspendLayout and ResumeLayout on the host, so
                // the part leaves them alone.
                if (!batch)
                    place.SuspendLayout();
                LoadInPlace();
                // Splitters are restored after the part is added and docked, so saved positions
                // apply at its size in the host.
                RestoreControlLayout();
            }
            finally
            {
                if (!batch)
                    place.ResumeLayout();
            }

            this.isPlaced = true;
        }
        
        protected virtual void RestoreControlLayout()
        {
            this.splitterManager.Registry(this);
            this.splitterManager.Load(this.RegistryPath);
        }

        protected virtual void StoreControlLayout()
        {
            this.splitterManager.Registry(this);
            this.splitterManager.Save(this.RegistryPath);
        }

        public string RegistryPath
        {
            get
            {
                // For example, a part named ApplicationSettingsEditorPart uses the versioned app
                // path followed by \ApplicationSettingsEditorPart\; parts with the same Name share
                // one saved layout.
                return ObjectUtils.GetVersionedAppRegistryPath() + @"\" + this.Name + @"\";
            }
        }

        public void ReleasePlace(bool batch)
        {
            if (!this.IsPlaced)
                return;

            // Cleared before saving and unloading, so a nested call back into ReleasePlace returns
            // at once.
            this.isPlaced = false;
            // The layout is saved while the part is still in its host, before removal.
            this.StoreControlLayout();

            // The part is removed from the host only while the root task is alive and neither the
            // part nor the host is disposed; otherwise only the reference is dropped.
            if (TaskManager.Instance.RootTask != null && TaskManager.Instance.RootTask.IsAlive && !base.IsDisposed && !place.IsDisposed)
            {
                try
                {
                    if (!batch)
                        place.SuspendLayout();
                    UnloadFromPlace();
                }
                finally
                {
                    if (!batch)
                        place.ResumeLayout(!batch);
                }
            }
            this.place = null;
        }

        public void ReleasePlace()
        {
            this.ReleasePlace(false);
        }

        protected virtual void LoadInPlace()
        {
            this.Visible = true;
            this.place.Controls.Add(this);
            this.Dock = DockStyle.Fill;
        }

        protected virtual void UnloadFromPlace()
        {
            // Focus moves to the host before hiding, so it does not stay on a control that is
            // leaving.
            if (this.ContainsFocus)
                this.place.Focus();
            this.Visible = false;
            this.place.Controls.Remove(this);
        }

        public bool IsPlaced
        {
            get { return isPlaced;}
        }

        public Control Place
        {
            get { return place;}
        }

        public ITask Task
        {
            get
            {
                IUiController controller = this.GetController();
                // Null when the controller is not a Task, including when the part is unbound.
                if (!(controller is Task))
                    return null;
                else
                    return (Task)controller;
            }
        }

        public override void Bind(object model)
        {
            base.Bind (model);
            // Panes are installed only for Task models; other controllers are just bound.
            if (model is Task)
                InstallNavigationPanes();
        }

        private void InstallNavigationPanes()
        {
            // Targets must be registered before the key lookups below.
            this.EnsureTargetUiRegistered();

            if (this.Task == null)
                throw new NullReferenceException("Task is null. \"" + this + "\"");

            if (!this.Task.IsAlive)
                throw new Exception("Task \"" + this.Task + "\" is dead.");
            
            ITaskUi taskUi = this.Task.TaskUi;
            
            if( taskUi == null)
                throw new NullReferenceException("TaskUi For Task  \"" + this.Task + "\" is null.");

            ITaskUiNavigationPaneCollection paneCollection = taskUi.Panes;
            
            foreach(INavigationPane pane in paneCollection)
            {
                // A key with no registered target is logged at Debug level and skipped, not
                // treated as an error.
                IComponent place = this.FindTargetUi(pane.Key);

                if (place == null)
                    Logger.Debug("TargetUi  Not Found. Key {0}", pane.Key);
                else
                {
                    pane.Install(place);

                }
            }
        }

        protected void SuspendPlaces()
        {
            // orderedPlaces keeps registration order, which the Hashtable does not keep.
            for(int i = 0; i < orderedPlaces.Count; i++)
            {
                IComponent el = (IComponent)orderedPlaces[i];
                if (el is Control)
                    ((Control)el).SuspendLayout();
            }
            
            // The part itself is suspended last, and ResumePlaces likewise resumes it last.
            base.SuspendLayout();
        }

        protected void ResumePlaces(bool performLayout)
        {
            for(int i = 0; i < orderedPlaces.Count; i++)
            {
                IComponent el = (IComponent)orderedPlaces[i];
                if (el is Control)
                    ((Control)el).ResumeLayout(performLayout);
            }
            
            base.ResumeLayout(performLayout);
        }

        protected virtual void RegistryTargetUis()
        {
        }

        protected void RegistryTargetUi(Enum key, IComponent place)
        {
            // Enum keys become their member name through ToString, so RegistryTargetUi(Pane.Left,
            // x) and FindTargetUi("Left") reach the same entry.
            this.RegistryTargetUi(key.ToString(), place);
        }

        protected void RegistryTargetUi(string key, IComponent place)
        {
            // Hashtable.Add throws ArgumentException for a key that is already registered, so each
            // key maps to one target.
            this.keyToTargetUi.Add(key, place);
            this.orderedPlaces.Add(place);
        }

        public IComponent FindTargetUi(string key)
        {
            // The Hashtable indexer returns null for an unknown key, so a missing target comes
            // back null.
            return (IComponent)this.keyToTargetUi[key];
        }

        public IComponent FindTargetUi(Enum key)
        {
            return this.FindTargetUi(key.ToString());
        }

        public ICollection TargetUiKeys
        {
            get { return this.keyToTargetUi.Keys;}
        }

        protected void EnsureTargetUiRegistered()
        {
            if (!this.placesRegistered)
            {
                // The flag is set before the call, so RegistryTargetUis runs at most once, even if
                // it throws.
                this.placesRegistered = true;
                this.RegistryTargetUis();
            }
        }

        private bool placesRegistered = false;
        private Hashtable keyToTargetUi = new Hashtable();
        private ArrayList orderedPlaces = new ArrayList();

        protected override void Dispose(bool disposing)
        {
            // Hands focus to a live parent that has a handle before the part hides.
            if (this.Focused && this.Parent != null && !this.Parent.IsDisposed && this.Parent.IsHandleCreated)
                this.Parent.Focus();
            this.Visible = false;
            // Releasing saves the splitter layout before the part's resources are disposed.
            this.ReleasePlace();

            base.Dispose(disposing);
        }

        public virtual bool Sizeable
        {
            get
            {
                // The base WindowState is always Normal, so a part is sizeable only if a subclass
                // reports Maximized.
                return this.WindowState == FormWindowState.Maximized;
            }
        }

        #region Linear Scaling

        ////// (WARNING-3) Name of this feature could be changed in further releases
        ////// IsScaleApplied became True- wen the UiPart is placed in a project MDI window
        ////// Forms/UIparts are scaled to height and weight depending on WD/.NET param is in Changing system

        bool isScaleApplied;        
        Size scaledSize;
        
		/// <summary>
		/// Stored values only; nothing in this class reads them.
		/// </summary>
		public bool IsScaleApplied
		{
			get{return this.isScaleApplied;}
			set{this.isScaleApplied = value;}
		}

        public Size ScaledSize
        {
            get { return this.scaledSize;}
            set { this.scaledSize = value;}
        }


        #endregion 
    }
}
