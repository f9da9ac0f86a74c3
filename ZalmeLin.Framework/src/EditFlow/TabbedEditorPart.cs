/*
 * A user control that hosts a Janus tab control and paints the selected tab's header with an image
 * generated at runtime from the tab's text and font over a background image taken from this
 * control's resources. The constructor prepares one shared generator before the designer code runs
 * and hooks the selection handler afterwards, because tcMain only exists once InitializeComponent
 * has run. OnLoad paints the tab that is selected at first, and the handler repaints on every
 * later change. InitMainTab, callable by derived classes, hides the strip when there is only one
 * page and otherwise applies the full tab styling. RestoreControlLayout returns to the first page
 * when a cancel resets the layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Janus.Windows.UI.Tab;
using Janus.Windows.UI;
using Janus.Windows.EditControls;

using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Components.LookAndFeel;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow
{
	public class TabbedEditorPart : UiPart
	{
		protected Janus.Windows.UI.Tab.UITab tcMain;
		protected Janus.Windows.UI.Tab.UITabPage tpCommon;
		/// <summary>
		/// Shared by OnLoad and the selection handler, so its Text and Font are overwritten before
		/// every Generate call.
		/// </summary>
		private ButtonImageGenerator imageGenerator;
		private System.ComponentModel.Container components = null;
		
		#region Constructor

		public TabbedEditorPart()
		{
			imageGenerator = new ButtonImageGenerator();
			imageGenerator.PrimaryTextColor = Color.White;
			imageGenerator.SecondaryTextColor = Color.Black;
			// The background comes from this type's resources under the key
			// "SelectedBackgroundImage" and is reused for every generated header.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TabbedEditorPart));
			Image bgImage = ((Image)(resources.GetObject("SelectedBackgroundImage")));
			imageGenerator.Background = bgImage;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Subscribed only after InitializeComponent, since tcMain is null until then.
			tcMain.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.tbcControls_SelectedTabChanged);
		}

		#endregion

		#region Protected methods: Overrided

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TabbedEditorPart));
			this.tcMain = new Janus.Windows.UI.Tab.UITab();
			this.tpCommon = new Janus.Windows.UI.Tab.UITabPage();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.BackColor = System.Drawing.Color.White;
			this.tcMain.Controls.Add(this.tpCommon);
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMain.Location = new System.Drawing.Point(0, 0);
			this.tcMain.Name = "tcMain";
			this.tcMain.Size = new System.Drawing.Size(512, 352);
			this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tcMain.TabIndex = 1;
			this.tcMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																				   this.tpCommon});
			// 
			// tpCommon
			// 
			this.tpCommon.Location = new System.Drawing.Point(0, 25);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(512, 327);
			this.tpCommon.TabIndex = 0;
			this.tpCommon.Text = "Details";
			this.tpCommon.Visible = false;
			// 
			// ContentBlockEditor
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tcMain);
			this.Name = "ContentBlockEditor";
			this.Size = new System.Drawing.Size(512, 352);
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Protected methods

		private void tbcControls_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			// This handler takes the font of the whole tab control, while OnLoad takes the
			// selected page's own font.
			imageGenerator.Text = e.Page.Text;
			imageGenerator.Font = tcMain.Font;
			using(Graphics g = CreateGraphics()) 
			{
				// The image is stored on the page's own selected style, so each page keeps the
				// header generated for it at its last selection.
				Image oldImage = e.Page.StateStyles.SelectedFormatStyle.BackgroundImage;
				e.Page.StateStyles.SelectedFormatStyle.BackgroundImage = imageGenerator.Generate(g);
				if(oldImage != null) oldImage.Dispose();
			}
			// Fill stretches the image over the whole header, and transparent text colours keep
			// the control from drawing the caption over the caption already painted into the
			// image.
			tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = BackgroundImageDrawMode.Fill;
			tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = Color.Transparent;
			tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = Color.Transparent;
		}
		
		/// <summary>
		/// Raises the System.Windows.Forms.UserControl.Load event.
		/// </summary>
		/// <param name="e">A System.EventArgs that contains the event data.</param>
		protected override void OnLoad(EventArgs e) {

			base.OnLoad(e);
			
			// Expects SelectedTab to be non-null when the control loads.
			imageGenerator.Text = tcMain.SelectedTab.Text;
			imageGenerator.Font = tcMain.SelectedTab.Font;
			
			// An image already set on this page, for example by a selection change before load, is
			// kept and not regenerated.
			if(tcMain.SelectedTab.StateStyles.SelectedFormatStyle.BackgroundImage == null) 
			{
				using (Graphics g = CreateGraphics()) 
				{
					tcMain.SelectedTab.StateStyles.SelectedFormatStyle.BackgroundImage = imageGenerator.Generate(g);
				}
			}
			tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = BackgroundImageDrawMode.Fill;
			tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = Color.Transparent;
			tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = Color.Transparent;
		}

		protected void InitMainTab() 
		{
			// With a single page the strip is hidden and none of the styling below is applied.
			if(tcMain.TabPages.Count == 1)
			{
				tcMain.ShowTabs = false;
				return;
			}

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TabbedEditorPart));
			this.tcMain.BackColor = System.Drawing.Color.White;
			this.tcMain.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.tcMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tcMain.PageBorder = Janus.Windows.UI.Tab.PageBorder.Dashed;
			this.tcMain.PanelFormatStyle.BackColor = System.Drawing.Color.White;
			this.tcMain.ShowFocusRectangle = false;
			this.tcMain.TabsStateStyles.HotFormatStyle.FontUnderline = Janus.Windows.UI.TriState.True;
			this.tcMain.TabsStateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(207)), ((System.Byte)(218)));
			this.tcMain.TabsStateStyles.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.tcMain.TabsStateStyles.HotFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			// This sets a resource image with Stretch for the whole strip; the per-page images
			// from OnLoad and the handler switch the draw mode to Fill.
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.tcMain.TabStripFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tcMain.TabStripFormatStyle.BackgroundImage")));
			this.tcMain.UseThemes = false;
			this.tcMain.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.OutlookPanel;
		}

		/// <summary>
		/// Reinitialize controls during cancel action
		/// </summary>
		protected override void RestoreControlLayout() 
		{
			base.RestoreControlLayout();
			// The guard avoids setting index 0 on an empty tab control.
			if(tcMain.TabPages.Count > 0) tcMain.SelectedIndex = 0;
		}
	
		#endregion

	}
}
