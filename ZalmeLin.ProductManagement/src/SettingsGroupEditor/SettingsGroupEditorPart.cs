/*
 * Docks one link table pane across the whole part, gives it 32x32 icons loaded from the resource
 * image stream, and registers that pane as a target UI under the key "SettingsGroup".
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;

#endregion

namespace ZalmeLin.ProductManagement.SettingsGroupEditor
{
    public class SettingsGroupEditorPart : UiPart
    {
        private LinkTablePane paneLinkTable;

        protected ImageList iltIcons_32x32;

        private IContainer components;

        public SettingsGroupEditorPart()
        {
            this.InitializeComponent();
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsGroupEditorPart));
            this.paneLinkTable = new ZalmeLin.Framework.Components.LinkTablePane();
            this.iltIcons_32x32 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // paneLinkTable
            // 
            this.paneLinkTable.BackColor = System.Drawing.Color.White;
            this.paneLinkTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneLinkTable.ImageList = this.iltIcons_32x32;
            this.paneLinkTable.Location = new System.Drawing.Point(0, 0);
            this.paneLinkTable.Name = "paneLinkTable";
            this.paneLinkTable.Size = new System.Drawing.Size(376, 304);
            this.paneLinkTable.TabIndex = 0;
            // 
            // iltIcons_32x32
            // 
            this.iltIcons_32x32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iltIcons_32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.iltIcons_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltIcons_32x32.ImageStream")));
            this.iltIcons_32x32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SettingsGroupEditorPart
            // 
            this.Controls.Add(this.paneLinkTable);
            this.Name = "SettingsGroupEditorPart";
            this.ResumeLayout(false);

        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            // Designer-created components such as the image list are released only on explicit
            // disposal; the base call runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void RegistryTargetUis()
        {
            base.RegistryTargetUis();
            // The base registrations run first, then the pane is added under "SettingsGroup".
            base.RegistryTargetUi("SettingsGroup", paneLinkTable);
        }
    }
}
