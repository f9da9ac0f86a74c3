/*
 * An empty UI part whose only content is the designer's component container, created in
 * InitializeComponent and released on disposal.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class DefaultGroupEditorPart : UiPart {

        private System.ComponentModel.Container components = null;
        public DefaultGroupEditorPart() {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer's components only on an explicit dispose, not from a finalizer,
        /// then lets UiPart release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
