/*
 * Keeps one ExplorerBar group stretched so that the bar fills its parent's height. Sizing runs
 * whenever the served bar resizes, and once when both ServedBar and SpaceConsumer are set. Each
 * run adds the gap between the parent's height and the bar's height to the height of the control
 * hosted by the consumer group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;
using Janus.Windows.ExplorerBar;

namespace ZalmeLin.Framework.Components.LookAndFeel
{
    /// <summary>
    /// Summary description for JanusExplorerBarGroupSizer.
    /// </summary>
    public class JanusExplorerBarGroupSizer : System.ComponentModel.Component
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public JanusExplorerBarGroupSizer(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public JanusExplorerBarGroupSizer()
        {
            InitializeComponent();
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
		#endregion
        //------------------------------------------------------------------------------------------

        Janus.Windows.ExplorerBar.ExplorerBar servedBar = null;
        public ExplorerBar ServedBar
        {
            get { return servedBar; }
            set
            {
                if (servedBar != null)
                {
                    servedBar.SizeChanged -= new EventHandler(servedBar_SizeChanged);
                }

                servedBar = value;

                // In design mode the bar is stored, but SizeChanged is not hooked and no initial
                // sizing runs.
                if (ZalmeLin.Framework.CommonUtils.WinUtils.IsDesignMode(this)) return;
                
                if (servedBar != null)
                {
                    servedBar.SizeChanged += new EventHandler(servedBar_SizeChanged);
                }

                Init();
            }
        }

        ExplorerBarGroup spaceConsumer = null;
        public Janus.Windows.ExplorerBar.ExplorerBarGroup SpaceConsumer
        {
            get { return spaceConsumer; }
            set
            {
                spaceConsumer = value;
                if (ZalmeLin.Framework.CommonUtils.WinUtils.IsDesignMode(this)) return;
                // Setting the group alone re-runs sizing at once if a bar is already served.
                Init();
            }
        }

        void Init()
        {
            if (servedBar != null && spaceConsumer != null)
            {
                servedBar_SizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Makes the ExplorerBarGroup to take all the space of the BarContainerPanel, e.g. expands it automatically.
        /// </summary>
        private void servedBar_SizeChanged(object sender, EventArgs e)
        {
            // Without a parent there is no height to fill, so nothing changes.
            if (spaceConsumer == null || servedBar.Parent == null) return;
            // Only a group that hosts a container control has a height that can be adjusted.
            if (!spaceConsumer.Container || spaceConsumer.ContainerControl == null) return;

            Size barSize = servedBar.Size;
            Size barPanelSize = servedBar.Parent.Size;

            // The gap is positive when the parent has free space and negative when the bar is
            // taller. With a parent of 500 and a bar of 420, the gap is 80 and the hosted control
            // grows by 80; with a bar of 560, it shrinks by 60.
            int gap = barPanelSize.Height - barSize.Height;
            Control c = spaceConsumer.ContainerControl;
            c.Height += gap;
        }
    }
}
