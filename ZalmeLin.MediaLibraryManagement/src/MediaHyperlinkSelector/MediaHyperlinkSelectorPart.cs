/*
 * Provides the UI surface for the media hyperlink selector: an empty 780 by 540 control that
 * registers itself as the task's Center target UI.
 */
using System.ComponentModel;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.MediaHyperlinkSelector
{
	/// <summary>
	/// Summary description for MediaHyperlinkSelectorPart.
	/// </summary>
    public class MediaHyperlinkSelectorPart : TaskUiContext
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #region constructor
        public MediaHyperlinkSelectorPart()
        {
            InitializeComponent();
        }
        #endregion

        #region designer
        /// <summary>
        /// On an explicit dispose, releases the designer's component container before the base
        /// class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.Name = "MediaHyperlinkSelectorPart";
            this.Size = new System.Drawing.Size(780, 540);
        }
        #endregion
        #endregion

        protected override void RegistryTargetUis()
        {
            base.RegistryTargetUis(); 
            // The base registrations run first, and then this control is added as the Center part.
            RegistryTargetUi(TaskUiPartName.Center, this);
        }
    }
}
