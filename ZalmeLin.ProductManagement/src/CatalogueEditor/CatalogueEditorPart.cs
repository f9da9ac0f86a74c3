/*
 * Lays out a docked set of panels and hands the center, right, navigation bar and tips panels to
 * the base TaskUiContext as named target parts. On install it shows the right panel only if it
 * holds controls and keeps the title label in step with the owning task's title. For product group
 * editor tasks it also follows the task's title visibility. Uninstall detaches the same handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.CatalogueEditor
{
	public class CatalogueEditorPart : TaskUiContext
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.ImageList iltIcons24x24;
		private System.Windows.Forms.Splitter splRight;
		private System.Windows.Forms.Panel pnlLeft;
		private Janus.Windows.ButtonBar.ButtonBar bbrLeftNavigation;
		private System.Windows.Forms.Splitter splLeft;
		private System.Windows.Forms.Panel pnlCenter;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Label lblTaskTitle;
		private System.Windows.Forms.Splitter splTop;
		private System.Windows.Forms.Panel pnlTaskTips;
		private System.Windows.Forms.Panel pnlRight;
		
		public CatalogueEditorPart()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The components container owns the icon image list, so disposing it also releases the
		/// icons.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CatalogueEditorPart));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTaskTips = new System.Windows.Forms.Panel();
			this.iltIcons24x24 = new System.Windows.Forms.ImageList(this.components);
			this.splRight = new System.Windows.Forms.Splitter();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.bbrLeftNavigation = new Janus.Windows.ButtonBar.ButtonBar();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splLeft = new System.Windows.Forms.Splitter();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.lblTaskTitle = new System.Windows.Forms.Label();
			this.splTop = new System.Windows.Forms.Splitter();
			this.pnlTop.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bbrLeftNavigation)).BeginInit();
			this.pnlTitle.SuspendLayout();
			this.SuspendLayout();
			// pnlTop
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(39)), ((int)(84)), ((int)(129)));
			this.pnlTop.Controls.Add(this.pnlTaskTips);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(784, 32);
			this.pnlTop.TabIndex = 0;
			// pnlTaskTips
			this.pnlTaskTips.BackColor = System.Drawing.Color.FromArgb(((int)(39)), ((int)(84)), ((int)(129)));
			this.pnlTaskTips.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTaskTips.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pnlTaskTips.Location = new System.Drawing.Point(568, 0);
			this.pnlTaskTips.Name = "pnlTaskTips";
			this.pnlTaskTips.Size = new System.Drawing.Size(216, 32);
			this.pnlTaskTips.TabIndex = 0;
			// iltIcons24x24
			this.iltIcons24x24.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.iltIcons24x24.ImageSize = new System.Drawing.Size(24, 24);
			this.iltIcons24x24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltIcons24x24.ImageStream")));
			this.iltIcons24x24.TransparentColor = System.Drawing.Color.Transparent;
			// splRight
			this.splRight.BackColor = System.Drawing.Color.FromArgb(((int)(97)), ((int)(129)), ((int)(161)));
			this.splRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.splRight.Location = new System.Drawing.Point(613, 34);
			this.splRight.Name = "splRight";
			this.splRight.Size = new System.Drawing.Size(3, 460);
			this.splRight.TabIndex = 103;
			this.splRight.TabStop = false;
			// pnlBottom
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(106)), ((int)(134)), ((int)(163)));
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 494);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(784, 18);
			this.pnlBottom.TabIndex = 109;
			// pnlLeft
			this.pnlLeft.BackColor = System.Drawing.Color.White;
			this.pnlLeft.Controls.Add(this.bbrLeftNavigation);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 34);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(250, 460);
			this.pnlLeft.TabIndex = 110;
			// bbrLeftNavigation
			this.bbrLeftNavigation.AllowDragGroups = false;
			this.bbrLeftNavigation.BorderStyle = Janus.Windows.ButtonBar.BorderStyle.Dotted;
			this.bbrLeftNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bbrLeftNavigation.DragMode = Janus.Windows.ButtonBar.DragMode.None;
			this.bbrLeftNavigation.DragStyle = Janus.Windows.ButtonBar.DragStyle.Group;
			this.bbrLeftNavigation.FlatBorderColor = System.Drawing.Color.Transparent;
			this.bbrLeftNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bbrLeftNavigation.GroupAppearance = Janus.Windows.ButtonBar.GroupAppearance.ItemPane;
			this.bbrLeftNavigation.GroupsBackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(175)), ((int)(198)), ((int)(223)));
			this.bbrLeftNavigation.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(38)), ((int)(84)), ((int)(128)));
			this.bbrLeftNavigation.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(140)), ((int)(165)), ((int)(191)));
			this.bbrLeftNavigation.GroupsFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.bbrLeftNavigation.GroupsFormatStyle.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold);
			this.bbrLeftNavigation.GroupsFormatStyle.ForeColor = System.Drawing.Color.White;
			this.bbrLeftNavigation.HoverGroupFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(140)), ((int)(165)), ((int)(191)));
			this.bbrLeftNavigation.HoverGroupFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(38)), ((int)(84)), ((int)(128)));
			this.bbrLeftNavigation.HoverGroupFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.bbrLeftNavigation.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(215)), ((int)(227)), ((int)(239)));
			this.bbrLeftNavigation.HoverItemFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(137)), ((int)(160)), ((int)(184)));
			this.bbrLeftNavigation.HoverItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.bbrLeftNavigation.HoverItemFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeftNavigation.HoverItemFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(23)), ((int)(57)), ((int)(92)));
			this.bbrLeftNavigation.ItemsFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeftNavigation.ItemsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(89)), ((int)(112)), ((int)(137)));
			this.bbrLeftNavigation.LargeImageList = this.iltIcons24x24;
			this.bbrLeftNavigation.LargeImageSize = new System.Drawing.Size(24, 24);
			this.bbrLeftNavigation.Location = new System.Drawing.Point(0, 0);
			this.bbrLeftNavigation.Name = "bbrLeftNavigation";
			this.bbrLeftNavigation.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(215)), ((int)(227)), ((int)(239)));
			this.bbrLeftNavigation.SelectedItemFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(137)), ((int)(160)), ((int)(184)));
			this.bbrLeftNavigation.SelectedItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.bbrLeftNavigation.SelectedItemFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeftNavigation.SelectedItemFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(23)), ((int)(57)), ((int)(92)));
			this.bbrLeftNavigation.SelectionArea = Janus.Windows.ButtonBar.SelectionArea.ActiveGroup;
			this.bbrLeftNavigation.Size = new System.Drawing.Size(250, 460);
			this.bbrLeftNavigation.SmallImageList = this.iltIcons24x24;
			this.bbrLeftNavigation.SmallImageSize = new System.Drawing.Size(24, 24);
			this.bbrLeftNavigation.TabIndex = 1;
			this.bbrLeftNavigation.TabStop = false;
			this.bbrLeftNavigation.Text = "Navigation";
			this.bbrLeftNavigation.ThemedAreas = Janus.Windows.ButtonBar.ThemedArea.None;
			this.bbrLeftNavigation.VisualStyle = Janus.Windows.ButtonBar.VisualStyle.Outlook2003;
			// pnlRight
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pnlRight.Location = new System.Drawing.Point(616, 34);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(168, 460);
			this.pnlRight.TabIndex = 104;
			// splLeft
			this.splLeft.Location = new System.Drawing.Point(250, 34);
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(2, 460);
			this.splLeft.TabIndex = 111;
			this.splLeft.TabStop = false;
			// pnlCenter
			this.pnlCenter.BackColor = System.Drawing.Color.White;
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.pnlCenter.Location = new System.Drawing.Point(252, 64);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(361, 430);
			this.pnlCenter.TabIndex = 114;
			// pnlTitle
			this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(106)), ((int)(134)), ((int)(163)));
			this.pnlTitle.Controls.Add(this.lblTaskTitle);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.DockPadding.Left = 8;
			this.pnlTitle.Location = new System.Drawing.Point(252, 34);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(361, 30);
			this.pnlTitle.TabIndex = 113;
			// lblTaskTitle
			this.lblTaskTitle.BackColor = System.Drawing.Color.FromArgb(((int)(106)), ((int)(134)), ((int)(163)));
			this.lblTaskTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTaskTitle.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold);
			this.lblTaskTitle.ForeColor = System.Drawing.Color.White;
			this.lblTaskTitle.Location = new System.Drawing.Point(8, 0);
			this.lblTaskTitle.Name = "lblTaskTitle";
			this.lblTaskTitle.Size = new System.Drawing.Size(353, 30);
			this.lblTaskTitle.TabIndex = 0;
			this.lblTaskTitle.Text = "Title";
			this.lblTaskTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// splTop
			this.splTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.splTop.Enabled = false;
			this.splTop.Location = new System.Drawing.Point(0, 32);
			this.splTop.Name = "splTop";
			this.splTop.Size = new System.Drawing.Size(784, 2);
			this.splTop.TabIndex = 2;
			this.splTop.TabStop = false;
			// CatalogueEditorPart
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.splLeft);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.splRight);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.splTop);
			this.Controls.Add(this.pnlTop);
			this.Name = "CatalogueEditorPart";
			this.Size = new System.Drawing.Size(784, 512);
			this.pnlTop.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bbrLeftNavigation)).EndInit();
			this.pnlTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();
			
			base.RegistryTargetUi( TaskUiPartName.Client, pnlCenter );
			base.RegistryTargetUi( TaskUiPartName.Inspector, pnlRight );
			base.RegistryTargetUi( TaskUiPartName.Navigation, bbrLeftNavigation );
			base.RegistryTargetUi( TaskUiPartName.TaskTips, pnlTaskTips );
		}

		protected override void AdditionalInstallTaskUi()
		{
			base.AdditionalInstallTaskUi();

			// Evaluated only at install time, so controls added to the panel later do not make it
			// visible again.
			pnlRight.Visible = pnlRight.Controls.Count > 0;
			((ITaskDependedObject)TaskUi).OwnerTask.TaskTitleChanged += new EventHandler( Task_TaskTitleChanged );

			// Only product group editor tasks expose a title visibility event.
			if (((ITaskDependedObject)TaskUi).OwnerTask is ProductGroupEditor.ProductGroupEditorTask)
			{
				((ProductGroupEditor.ProductGroupEditorTask)((ITaskDependedObject)TaskUi).OwnerTask).TaskTitleVisibleChanged += new EventHandler( Task_TaskTitleVisibleChanged );
			}
			
			// Called directly to match the task's current state, since the events only report
			// later changes; passing nulls is fine because neither handler reads its arguments.
			Task_TaskTitleChanged( null, null );
			Task_TaskTitleVisibleChanged( null, null );
		}

		protected override void AdditionalUnInstallTaskUi()
		{
			base.AdditionalUnInstallTaskUi();

			((ITaskDependedObject)TaskUi).OwnerTask.TaskTitleChanged -= new EventHandler( Task_TaskTitleChanged );

			// Repeats the install check so the handler is removed from the same task type it was
			// added to.
			if (((ITaskDependedObject)TaskUi).OwnerTask is ProductGroupEditor.ProductGroupEditorTask)
			{
				((ProductGroupEditor.ProductGroupEditorTask)((ITaskDependedObject)TaskUi).OwnerTask).TaskTitleVisibleChanged -= new EventHandler( Task_TaskTitleVisibleChanged );
			}
		}

		private void Task_TaskTitleChanged(object sender, EventArgs e)
		{
			lblTaskTitle.Text = ((ITaskDependedObject)TaskUi).OwnerTask.TaskTitle;
		}

		private void Task_TaskTitleVisibleChanged(object sender, EventArgs e)
		{
			if (((ITaskDependedObject)TaskUi).OwnerTask is ProductGroupEditor.ProductGroupEditorTask)
			{
				pnlTitle.Visible = ((ProductGroupEditor.ProductGroupEditorTask)((ITaskDependedObject)TaskUi).OwnerTask).TaskTitleVisible;
			}
			else
			{
				// Any other task always shows the title, undoing a hidden state left by an earlier
				// group task.
				pnlTitle.Visible = true;
			}
		}

		/// <summary>
		/// Gives derived classes access to the navigation bar.
		/// </summary>
		protected Janus.Windows.ButtonBar.ButtonBar BbrLeftNavigation
		{
			get
			{
				return this.bbrLeftNavigation;
			}
		}
	}
}
