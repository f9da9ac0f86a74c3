/*
 * Base editor page for content blocks: a tab control with a common "Details" page that subclasses
 * fill with their own controls. The page checks the target tab page for a single embedded
 * TaskUiContext when a tab change begins, when the page loads and when it is installed, and makes
 * that context active. When the active context's right part changes, it is pushed to the page
 * controller's RightTaskBar. Subclasses call InitMainTab after their own InitializeComponent so
 * the tab strip is hidden when there is one page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework.EditFlow;

using Janus.Windows.UI.Tab;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow
{
    public class ContentBlockEditorPage : TaskUiContext
    {
        /// <summary>
        /// Holds the active embedded context. Its RightPartChanged event is subscribed in the
        /// constructor.
        /// </summary>
        private ActiveTaskUiContextManager activeTaskUiContexts = new ActiveTaskUiContextManager();
        protected UITab tcMain;
        protected UITabPage tpCommon;
        private ZalmeLin.Framework.Components.LookAndFeel.JanusStyledTabButtons cmpJanusStyledTabButtons;
        private System.ComponentModel.IContainer components;

        public ContentBlockEditorPage()
        {
          InitializeComponent();
          activeTaskUiContexts.RightPartChanged += new EventHandler(embededTaskUiContexts_RightPartChanged);
       }

        protected override void Dispose(bool disposing)
        {
          if (disposing)
          {
            if (components != null)
              components.Dispose();
          }

          base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
          components = new System.ComponentModel.Container();
          tcMain = new UITab();
          tpCommon = new UITabPage();
          cmpJanusStyledTabButtons = new ZalmeLin.Framework.Components.LookAndFeel.JanusStyledTabButtons(components);
          tcMain.BeginInit();
          tcMain.SuspendLayout();
          SuspendLayout();
          // 
          // tcMain
          // 
          tcMain.Controls.Add(tpCommon);
          tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
          tcMain.Location = new Point(0, 0);
          tcMain.Name = "tcMain";
          tcMain.Size = new Size(500, 400);
          tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
          tcMain.TabIndex = 1;
          tcMain.TabPages.AddRange(new UITabPage[] {
                        tpCommon});
          tcMain.ChangingSelectedTab += new TabCancelEventHandler(tpMain_ChangingSelectedTab);
          // 
          // tpCommon
          // 
          tpCommon.Location = new Point(1, 22);
          tpCommon.Name = "tpCommon";
          tpCommon.Size = new Size(496, 375);
          tpCommon.TabIndex = 0;
          tpCommon.Text = "Details";

          // 
          // ContentBlockEditor
          // 
          Controls.Add(tcMain);
          Name = "ContentBlockEditorPage";
          Size = new Size(500, 400);
          tcMain.EndInit();
          tcMain.ResumeLayout(false);
          ResumeLayout(false);
        }
        #endregion 

        public ContentBlockEditorTask PageController
        {
          get
          {
            return (ContentBlockEditorTask) GetController();
          }
        }


        protected void UpdateRightPart(UITabPage page)
        {
          TaskUiContext part = null;
          // Only a page whose sole control is a TaskUiContext supplies a part. Any other page, or
          // a null page, activates null.
          if ((page != null) && (page.Controls.Count == 1) && (page.Controls[0] is TaskUiContext))
          {
            part = (TaskUiContext) page.Controls[0];
          }

          activeTaskUiContexts.Active(part);
        }


        protected void InitMainTab()
        {
          cmpJanusStyledTabButtons.ServedTab = tcMain;
          if (tcMain.TabPages.Count == 1)
          {
            tcMain.ShowTabs = false;
          }
        }

        protected override void OnPageLoaded(EventArgs e)
        {
          base.OnPageLoaded(e);
          tcMain.SelectedIndex = 0;
          UpdateRightPart(tcMain.SelectedTab);
        }

        protected override void OnInstalled(EventArgs e)
        {
          base.OnInstalled(e);
          UpdateRightPart(tcMain.SelectedTab);
        }

        private void tpMain_ChangingSelectedTab(object sender, TabCancelEventArgs e)
        {
          UpdateRightPart(e.Page);
        }

        private void embededTaskUiContexts_RightPartChanged(object sender, EventArgs e)
        {
          // With no controller attached, the change is ignored.
          if (PageController != null)
          {
            PageController.RightTaskBar = activeTaskUiContexts.RightPart;
          }
        }


        protected override void BindControls()
        {
          base.BindControls();

          // The first tab is selected again each time controls are bound.
          if (tcMain.TabPages.Count > 0)
          {
            tcMain.TabPages[0].Selected = true;
          }
        }
    }
}
