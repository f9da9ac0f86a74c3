/*
 * Hosts a task's user interface: it registers its fill-docked center panel as the task's Center
 * target and fills two Janus command bars from the task's panes. When the task is installed, the
 * panes keyed "MenuBar" and "ToolBar" each fill the matching bar, and a bar with no pane stays
 * hidden. Uninstalling releases each pane and hides both bars. The bars share one command manager
 * and sit in the top rebar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.WebsiteManagement;

using ZalmeLin.TemplateManagement;

using ZalmeLin.Registration;
using ZalmeLin.ProductManagement;
using ZalmeLin.HtmlEditor;
using ZalmeLin.Integration;

using Janus.Windows.UI.CommandBars;


namespace ZalmeLin.LogicManagement
{
	/// <summary>
	/// Summary description for ZalmeLinPart.
	/// </summary>
	public class ZalmeLinPart: TaskUiContext
	{
		/// <summary>
		/// Owns both command bars and all four rebars, but only the top rebar is added to this
		/// control's Controls.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommandManager cmrMain;
		/// <summary>
		/// Menu-type bar on row 0 of the top rebar, styled with opaque blue highlight states for
		/// its items and popups.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommandBar cmbMainMenu;
		/// <summary>
		/// This is the only rebar added to Controls. It stacks both bars by RowIndex, and its
		/// 50-pixel height is where pnlCenter's area begins.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		/// <summary>
		/// The bottom, left and right rebars are wired to cmrMain but never added to Controls, so
		/// no bar can dock on those edges.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		/// <summary>
		/// Tool bar on row 1, below the menu. Unlike the menu it allows customizing, but its
		/// customize button is hidden and the bar is locked in place.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommandBar cmbToolBar;
		/// <summary>
		/// It is added to Controls before TopRebar1, so the rebar docks first and this fill-docked
		/// panel takes only the space left below it.
		/// </summary>
		private System.Windows.Forms.Panel pnlCenter;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the controls only, and the bars stay empty until the task is installed.
		/// </summary>
		public ZalmeLinPart()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container-owned components, including the command manager, are released only on an
			// explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// This runs on both the explicit and the finalizer path, after any owned components
			// have been released.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZalmeLinPart));
			this.cmrMain = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.cmbToolBar = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.cmbMainMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.pnlCenter = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.cmrMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbToolBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbMainMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmrMain
			// 
			this.cmrMain.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.cmrMain.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.cmrMain.BottomRebar = this.BottomRebar1;
			this.cmrMain.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
																								  this.cmbToolBar,
																								  this.cmbMainMenu});
			this.cmrMain.CommandsStateStyles.FormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Transparent;
			this.cmrMain.ContainerControl = this;
			this.cmrMain.Id = new System.Guid("27b90ac2-c0ad-4629-baa9-d1e08155f823");
			this.cmrMain.LargeImageSize = new System.Drawing.Size(40, 40);
			this.cmrMain.LeftRebar = this.LeftRebar1;
			this.cmrMain.RightRebar = this.RightRebar1;
			this.cmrMain.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.cmrMain.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.cmrMain.ShowQuickCustomizeMenu = false;
			this.cmrMain.TopRebar = this.TopRebar1;
			this.cmrMain.UseThemes = false;
			this.cmrMain.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.cmrMain;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 501);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size(100, 0);
			this.BottomRebar1.TabIndex = 0;
			// 
			// cmbToolBar
			// 
			this.cmbToolBar.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbToolBar.AllowCustomize = Janus.Windows.UI.InheritableBoolean.True;
			this.cmbToolBar.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbToolBar.CommandManager = this.cmrMain;
			this.cmbToolBar.CommandsStateStyles.FormatStyle.Alpha = 0;
			this.cmbToolBar.CommandsStateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.cmbToolBar.CommandsStateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.Transparent;
			this.cmbToolBar.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
			this.cmbToolBar.FloatingSize = new System.Drawing.Size(78, 46);
			this.cmbToolBar.ForeColor = System.Drawing.Color.White;
			this.cmbToolBar.FormatStyle.Alpha = 2;
			this.cmbToolBar.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(123)), ((System.Byte)(162)));
			this.cmbToolBar.FormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.UseAlpha;
			this.cmbToolBar.FormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.cmbToolBar.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbToolBar.FormatStyle.BackgroundImage")));
			this.cmbToolBar.FormatStyle.ForeColor = System.Drawing.Color.White;
			this.cmbToolBar.Key = "cmbToolBar";
			this.cmbToolBar.Location = new System.Drawing.Point(0, 24);
			this.cmbToolBar.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.cmbToolBar.Name = "cmbToolBar";
			this.cmbToolBar.RowIndex = 1;
			this.cmbToolBar.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbToolBar.Size = new System.Drawing.Size(1015, 26);
			this.cmbToolBar.TabIndex = 1;
			this.cmbToolBar.Text = "Tool Bar";
			this.cmbToolBar.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbToolBar.View = Janus.Windows.UI.CommandBars.View.ToolButtonView;
			this.cmbToolBar.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			this.cmbToolBar.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
			// 
			// cmbMainMenu
			// 
			this.cmbMainMenu.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbMainMenu.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbMainMenu.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbMainMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
			this.cmbMainMenu.CommandManager = this.cmrMain;
			this.cmbMainMenu.CommandsStateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(97)), ((System.Byte)(132)));
			this.cmbMainMenu.CommandsStateStyles.PressedFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.CommandsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.White;
			this.cmbMainMenu.CommandsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(97)), ((System.Byte)(132)));
			this.cmbMainMenu.CommandsStateStyles.SelectedFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.CommandsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.White;
			this.cmbMainMenu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cmbMainMenu.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(216)), ((System.Byte)(230)));
			this.cmbMainMenu.FormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.FormatStyle.BackColorGradient = System.Drawing.Color.Transparent;
			this.cmbMainMenu.FormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.cmbMainMenu.Key = "cmbMainMenu";
			this.cmbMainMenu.Location = new System.Drawing.Point(0, 0);
			this.cmbMainMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.cmbMainMenu.Name = "cmbMainMenu";
			this.cmbMainMenu.PopupSettings.ImageAreaFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(216)), ((System.Byte)(230)));
			this.cmbMainMenu.PopupSettings.ImageAreaFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.PopupSettings.ImageAreaFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(216)), ((System.Byte)(230)));
			this.cmbMainMenu.PopupSettings.ImageAreaFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
			this.cmbMainMenu.PopupSettings.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(216)), ((System.Byte)(230)));
			this.cmbMainMenu.PopupSettings.StateStyles.FormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.PopupSettings.StateStyles.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(97)), ((System.Byte)(132)));
			this.cmbMainMenu.PopupSettings.StateStyles.HotFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.PopupSettings.StateStyles.HotFormatStyle.ForeColor = System.Drawing.Color.White;
			this.cmbMainMenu.PopupSettings.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(97)), ((System.Byte)(132)));
			this.cmbMainMenu.PopupSettings.StateStyles.PressedFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.PopupSettings.StateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.White;
			this.cmbMainMenu.PopupSettings.StateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(97)), ((System.Byte)(132)));
			this.cmbMainMenu.PopupSettings.StateStyles.SelectedFormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.Opaque;
			this.cmbMainMenu.PopupSettings.StateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.White;
			this.cmbMainMenu.RowIndex = 0;
			this.cmbMainMenu.Size = new System.Drawing.Size(1015, 24);
			this.cmbMainMenu.TabIndex = 0;
			this.cmbMainMenu.Text = "Main Menu";
			this.cmbMainMenu.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			this.cmbMainMenu.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			this.cmbMainMenu.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmbMainMenu_CommandPopup);
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.cmrMain;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.TabIndex = 0;
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.cmrMain;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.TabIndex = 0;
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
																									this.cmbMainMenu,
																									this.cmbToolBar});
			this.TopRebar1.CommandBarsFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.TopRebar1.CommandManager = this.cmrMain;
			this.TopRebar1.Controls.Add(this.cmbMainMenu);
			this.TopRebar1.Controls.Add(this.cmbToolBar);
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.FormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.TopRebar1.FormatStyle.BackColorAlphaMode = Janus.Windows.UI.AlphaMode.UseAlpha;
			this.TopRebar1.FormatStyle.BackColorGradient = System.Drawing.Color.Transparent;
			this.TopRebar1.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TopRebar1.FormatStyle.BackgroundImage")));
			this.TopRebar1.FormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(1015, 50);
			this.TopRebar1.TabIndex = 0;
			this.TopRebar1.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 50);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(1015, 739);
			this.pnlCenter.TabIndex = 2;
			// 
			// ZalmeLinPart
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.TopRebar1);
			this.Name = "ZalmeLinPart";
			this.Size = new System.Drawing.Size(1015, 789);
			((System.ComponentModel.ISupportInitialize)(this.cmrMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbToolBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbMainMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Overriden Methods of TaskUiContext
		/// <summary>
		///	All Target Uis Defined In this Method 
		/// </summary>		
		protected override void RegistryTargetUis()
		{
			// Keeps the base targets and adds pnlCenter as Center, so the task's main view fills
			// the area below the bars.
			base.RegistryTargetUis();

			base.RegistryTargetUi(TaskUiPartName.Center,this.pnlCenter);
		}


		/// <summary>
		/// Additional Install Implement 
		/// </summary>
		protected override void AdditionalInstallTaskUi()
		{
			base.AdditionalInstallTaskUi ();
			// Menu bar first, then tool bar, and uninstall follows the same order.
			InstalChildPane(this.cmbMainMenu,"MenuBar");
			// The same bar argument and key pair is used again at uninstall, so each bar is hidden
			// by the call for its own pane.
			InstalChildPane(this.cmbToolBar,"ToolBar");
		}
		/// <summary>
		/// Additional UnInstall Implement
		/// </summary>
		protected override void AdditionalUnInstallTaskUi()
		{
			base.AdditionalUnInstallTaskUi ();
			UnInstalChildPane(this.cmbMainMenu,"MenuBar");
			UnInstalChildPane(this.cmbToolBar,"ToolBar");
		}


		/// <summary>
		/// TaskUi is dereferenced without a check, so it must be set before install runs; paneName
		/// is looked up as a key of TaskUi.Panes.
		/// </summary>
		private void InstalChildPane(Janus.Windows.UI.CommandBars.UICommandBar commandBar,string paneName)
		{
		   // A null entry hides the bar, but a pane that is not an INavigationPane makes this cast
		   // throw.
		   INavigationPane iNavigationPane=(INavigationPane)this.TaskUi.Panes[paneName];

		   if (iNavigationPane != null )
		   {
			  // The pane fills the bar before it is made visible, so the bar is not shown empty.
			  iNavigationPane.Install(commandBar);				 
			  commandBar.Visible=true;
		   }
		   else
		   {
			  // Also hides a bar left visible by an earlier install when this task has no pane
			  // under that key.
			  commandBar.Visible=false;
		   }      
		}
		
		
		private void UnInstalChildPane(Janus.Windows.UI.CommandBars.UICommandBar commandBar,string paneName)
		{
			// The pane is looked up again by key rather than kept from install, so this acts on
			// whatever pane the task holds now.
			INavigationPane iNavigationPane=(INavigationPane)this.TaskUi.Panes[paneName];
			if (iNavigationPane != null )
			{
				iNavigationPane.UnInstall();
				
			}			
			// Hidden in both branches, so neither bar stays visible after uninstall.
			commandBar.Visible=false;
		}
		#endregion		

		/// <summary>
		/// Attached to the menu bar's CommandPopup in InitializeComponent; it takes no action when
		/// a menu opens.
		/// </summary>
		private void cmbMainMenu_CommandPopup(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{

		}
	}
}
