namespace ZalmeLin.OrderManagement.OrderEditors
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
    using System.ComponentModel;
    using Janus.Windows.ExplorerBar;
    using ZalmeLin.Framework.Components;
    using ZalmeLin.Framework.EditFlow;

	/// <summary>
	/// Side panel of links, status labels and an icon legend, all held in four groups of one
	/// explorer bar.
	/// </summary>
	public class OrdersEditorPartRight : UiPart
	{
        private global::Janus.Windows.ExplorerBar.ExplorerBar ebrActions;
        private ExplorerBarContainerControl explorerBarContainerControl2;
        private Label lblInfo;
        private Panel pnlDiv1;
        private Panel panel1;
        private ExplorerBarContainerControl explorerBarContainerControl3;
        private Panel panel2;
        private Panel panel4;
        private Label lblInfo1;
        private Panel pnlImg1;
        private Panel panel3;
        private Label lblInfo3;
        private Panel pnlImg3;

        private ExplorerBarContainerControl explorerBarContainerControl4;
        private Label lblLastDownload;
        private Label lblOrderCount;
        private Panel panel5;
        private ExplorerBarContainerControl explorerBarContainerControl5;
        private TunedLinkLabelEx linkSettings;
        private TunedLinkLabelEx linkPrintAll;
        private TunedLinkLabelEx linkPrint;
        private ImageList orderIcons;
        private PictureBox pbxError;
        private PictureBox pbxWarning;
        private Panel pnlRght;
        private Panel pnlRgh2;
        private Panel pnlRgh3;
        private TunedLinkLabelEx linkEMail;
        /// <summary>
        /// Owns the order icon list, which is the only component created with this container.
        /// </summary>
        private IContainer components;

        public OrdersEditorPartRight()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Disposing the container also releases the order icon list; the base call then handles
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrdersEditorPartRight));
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup2 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup3 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup4 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            this.explorerBarContainerControl5 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.linkEMail = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.linkSettings = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.linkPrintAll = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.linkPrint = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.explorerBarContainerControl4 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.lblLastDownload = new System.Windows.Forms.Label();
            this.lblOrderCount = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlRgh3 = new System.Windows.Forms.Panel();
            this.explorerBarContainerControl3 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.pnlImg1 = new System.Windows.Forms.Panel();
            this.pbxError = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblInfo3 = new System.Windows.Forms.Label();
            this.pnlImg3 = new System.Windows.Forms.Panel();
            this.pbxWarning = new System.Windows.Forms.PictureBox();
            this.pnlRght = new System.Windows.Forms.Panel();
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlDiv1 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlRgh2 = new System.Windows.Forms.Panel();
            this.ebrActions = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.orderIcons = new System.Windows.Forms.ImageList(this.components);
            this.explorerBarContainerControl5.SuspendLayout();
            this.explorerBarContainerControl4.SuspendLayout();
            this.explorerBarContainerControl3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlImg1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlImg3.SuspendLayout();
            this.explorerBarContainerControl2.SuspendLayout();
            this.pnlDiv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ebrActions)).BeginInit();
            this.ebrActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBarContainerControl5
            // 
            this.explorerBarContainerControl5.Controls.Add(this.linkEMail);
            this.explorerBarContainerControl5.Controls.Add(this.linkSettings);
            this.explorerBarContainerControl5.Controls.Add(this.linkPrintAll);
            this.explorerBarContainerControl5.Controls.Add(this.linkPrint);
            this.explorerBarContainerControl5.Location = new System.Drawing.Point(8, 27);
            this.explorerBarContainerControl5.Name = "explorerBarContainerControl5";
            this.explorerBarContainerControl5.Size = new System.Drawing.Size(194, 133);
            this.explorerBarContainerControl5.TabIndex = 5;
            // 
            // linkEMail
            // 
            this.linkEMail.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkEMail.AutoSize = true;
            this.linkEMail.BackColor = System.Drawing.Color.Transparent;
            this.linkEMail.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(28)))), ((int)(((byte)(43)))));
            this.linkEMail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkEMail.ForeColor = System.Drawing.Color.White;
            this.linkEMail.Image = ((System.Drawing.Image)(resources.GetObject("linkEMail.Image")));
            this.linkEMail.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
            this.linkEMail.ImageSize = new System.Drawing.Size(16, 16);
            this.linkEMail.ImageTextSpacing = 3;
            this.linkEMail.LinkArea = new System.Windows.Forms.LinkArea(0, 17);
            this.linkEMail.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.linkEMail.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(97)))), ((int)(((byte)(154)))));
            this.linkEMail.LinkText = "EMail Customer...";
            this.linkEMail.Location = new System.Drawing.Point(8, 8);
            this.linkEMail.Name = "linkEMail";
            this.linkEMail.Size = new System.Drawing.Size(111, 17);
            this.linkEMail.TabIndex = 1;
            this.linkEMail.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleLeft;
            this.linkEMail.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            // 
            // linkSettings
            // 
            this.linkSettings.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkSettings.AutoSize = true;
            this.linkSettings.BackColor = System.Drawing.Color.Transparent;
            this.linkSettings.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(28)))), ((int)(((byte)(43)))));
            this.linkSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkSettings.ForeColor = System.Drawing.Color.White;
            this.linkSettings.Image = ((System.Drawing.Image)(resources.GetObject("linkSettings.Image")));
            this.linkSettings.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
            this.linkSettings.ImageSize = new System.Drawing.Size(16, 16);
            this.linkSettings.ImageTextSpacing = 3;
            this.linkSettings.LinkArea = new System.Windows.Forms.LinkArea(0, 17);
            this.linkSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.linkSettings.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(97)))), ((int)(((byte)(154)))));
            this.linkSettings.LinkText = "Order Settings...";
            this.linkSettings.Location = new System.Drawing.Point(8, 104);
            this.linkSettings.Name = "linkSettings";
            this.linkSettings.Size = new System.Drawing.Size(105, 17);
            this.linkSettings.TabIndex = 0;
            this.linkSettings.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleLeft;
            this.linkSettings.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            // 
            // linkPrintAll
            // 
            this.linkPrintAll.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkPrintAll.AutoSize = true;
            this.linkPrintAll.BackColor = System.Drawing.Color.Transparent;
            this.linkPrintAll.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(28)))), ((int)(((byte)(43)))));
            this.linkPrintAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkPrintAll.ForeColor = System.Drawing.Color.White;
            this.linkPrintAll.Image = ((System.Drawing.Image)(resources.GetObject("linkPrintAll.Image")));
            this.linkPrintAll.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
            this.linkPrintAll.ImageSize = new System.Drawing.Size(16, 16);
            this.linkPrintAll.ImageTextSpacing = 3;
            this.linkPrintAll.LinkArea = new System.Windows.Forms.LinkArea(0, 16);
            this.linkPrintAll.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.linkPrintAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(97)))), ((int)(((byte)(154)))));
            this.linkPrintAll.LinkText = "Print All Orders";
            this.linkPrintAll.Location = new System.Drawing.Point(8, 72);
            this.linkPrintAll.Name = "linkPrintAll";
            this.linkPrintAll.Size = new System.Drawing.Size(99, 17);
            this.linkPrintAll.TabIndex = 0;
            this.linkPrintAll.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleLeft;
            this.linkPrintAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            // 
            // linkPrint
            // 
            this.linkPrint.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkPrint.AutoSize = true;
            this.linkPrint.BackColor = System.Drawing.Color.Transparent;
            this.linkPrint.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(28)))), ((int)(((byte)(43)))));
            this.linkPrint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkPrint.ForeColor = System.Drawing.Color.White;
            this.linkPrint.Image = ((System.Drawing.Image)(resources.GetObject("linkPrint.Image")));
            this.linkPrint.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
            this.linkPrint.ImageSize = new System.Drawing.Size(16, 16);
            this.linkPrint.ImageTextSpacing = 3;
            this.linkPrint.LinkArea = new System.Windows.Forms.LinkArea(0, 11);
            this.linkPrint.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.linkPrint.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(97)))), ((int)(((byte)(154)))));
            this.linkPrint.LinkText = "Print Order";
            this.linkPrint.Location = new System.Drawing.Point(8, 40);
            this.linkPrint.Name = "linkPrint";
            this.linkPrint.Size = new System.Drawing.Size(78, 17);
            this.linkPrint.TabIndex = 0;
            this.linkPrint.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleLeft;
            this.linkPrint.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            // 
            // explorerBarContainerControl4
            // 
            this.explorerBarContainerControl4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.explorerBarContainerControl4.Controls.Add(this.lblLastDownload);
            this.explorerBarContainerControl4.Controls.Add(this.lblOrderCount);
            this.explorerBarContainerControl4.Controls.Add(this.panel5);
            this.explorerBarContainerControl4.Controls.Add(this.pnlRgh3);
            this.explorerBarContainerControl4.Location = new System.Drawing.Point(8, 191);
            this.explorerBarContainerControl4.Name = "explorerBarContainerControl4";
            this.explorerBarContainerControl4.Size = new System.Drawing.Size(194, 82);
            this.explorerBarContainerControl4.TabIndex = 4;
            // 
            // lblLastDownload
            // 
            this.lblLastDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastDownload.Location = new System.Drawing.Point(12, 0);
            this.lblLastDownload.Name = "lblLastDownload";
            this.lblLastDownload.Size = new System.Drawing.Size(174, 41);
            this.lblLastDownload.TabIndex = 1;
            this.lblLastDownload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrderCount
            // 
            this.lblOrderCount.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOrderCount.Location = new System.Drawing.Point(12, 41);
            this.lblOrderCount.Name = "lblOrderCount";
            this.lblOrderCount.Size = new System.Drawing.Size(174, 41);
            this.lblOrderCount.TabIndex = 2;
            this.lblOrderCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(12, 82);
            this.panel5.TabIndex = 0;
            // 
            // pnlRgh3
            // 
            this.pnlRgh3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRgh3.Location = new System.Drawing.Point(186, 0);
            this.pnlRgh3.Name = "pnlRgh3";
            this.pnlRgh3.Size = new System.Drawing.Size(8, 82);
            this.pnlRgh3.TabIndex = 3;
            // 
            // explorerBarContainerControl3
            // 
            this.explorerBarContainerControl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.explorerBarContainerControl3.Controls.Add(this.panel2);
            this.explorerBarContainerControl3.Controls.Add(this.pnlRght);
            this.explorerBarContainerControl3.Location = new System.Drawing.Point(8, 304);
            this.explorerBarContainerControl3.Name = "explorerBarContainerControl3";
            this.explorerBarContainerControl3.Size = new System.Drawing.Size(194, 269);
            this.explorerBarContainerControl3.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.DockPadding.Top = 10;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(186, 269);
            this.panel2.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblInfo1);
            this.panel4.Controls.Add(this.pnlImg1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 90);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(186, 179);
            this.panel4.TabIndex = 1;
            // 
            // lblInfo1
            // 
            this.lblInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.lblInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo1.Location = new System.Drawing.Point(22, 0);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(164, 179);
            this.lblInfo1.TabIndex = 1;
            this.lblInfo1.Text = "Error. Orders marked with this icon contain products which no longer exist in the" +
                " product catalogue. Note: This happens if a customer purchases a product online " +
                "before changes to the product catalogue have been published ";
            // 
            // pnlImg1
            // 
            this.pnlImg1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.pnlImg1.Controls.Add(this.pbxError);
            this.pnlImg1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImg1.Location = new System.Drawing.Point(0, 0);
            this.pnlImg1.Name = "pnlImg1";
            this.pnlImg1.Size = new System.Drawing.Size(22, 179);
            this.pnlImg1.TabIndex = 0;
            // 
            // pbxError
            // 
            this.pbxError.Location = new System.Drawing.Point(1, 0);
            this.pbxError.Name = "pbxError";
            this.pbxError.Size = new System.Drawing.Size(16, 16);
            this.pbxError.TabIndex = 1;
            this.pbxError.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblInfo3);
            this.panel3.Controls.Add(this.pnlImg3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(186, 80);
            this.panel3.TabIndex = 0;
            // 
            // lblInfo3
            // 
            this.lblInfo3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.lblInfo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo3.Location = new System.Drawing.Point(22, 0);
            this.lblInfo3.Name = "lblInfo3";
            this.lblInfo3.Size = new System.Drawing.Size(164, 80);
            this.lblInfo3.TabIndex = 1;
            this.lblInfo3.Text = "Warning. Orders marked with this icon contain products with a low stock level.";
            // 
            // pnlImg3
            // 
            this.pnlImg3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.pnlImg3.Controls.Add(this.pbxWarning);
            this.pnlImg3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImg3.Location = new System.Drawing.Point(0, 0);
            this.pnlImg3.Name = "pnlImg3";
            this.pnlImg3.Size = new System.Drawing.Size(22, 80);
            this.pnlImg3.TabIndex = 0;
            // 
            // pbxWarning
            // 
            this.pbxWarning.Location = new System.Drawing.Point(1, 0);
            this.pbxWarning.Name = "pbxWarning";
            this.pbxWarning.Size = new System.Drawing.Size(16, 16);
            this.pbxWarning.TabIndex = 2;
            this.pbxWarning.TabStop = false;
            // 
            // pnlRght
            // 
            this.pnlRght.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRght.Location = new System.Drawing.Point(186, 0);
            this.pnlRght.Name = "pnlRght";
            this.pnlRght.Size = new System.Drawing.Size(8, 269);
            this.pnlRght.TabIndex = 2;
            // 
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.explorerBarContainerControl2.Controls.Add(this.lblInfo);
            this.explorerBarContainerControl2.Controls.Add(this.pnlDiv1);
            this.explorerBarContainerControl2.Controls.Add(this.pnlRgh2);
            this.explorerBarContainerControl2.Location = new System.Drawing.Point(8, 533);
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(194, 61);
            this.explorerBarContainerControl2.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblInfo.Location = new System.Drawing.Point(32, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(154, 61);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Double click on any order to edit order details";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDiv1
            // 
            this.pnlDiv1.Controls.Add(this.panel1);
            this.pnlDiv1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDiv1.DockPadding.All = 8;
            this.pnlDiv1.Location = new System.Drawing.Point(0, 0);
            this.pnlDiv1.Name = "pnlDiv1";
            this.pnlDiv1.Size = new System.Drawing.Size(32, 61);
            this.pnlDiv1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(228)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(16, 45);
            this.panel1.TabIndex = 0;
            // 
            // pnlRgh2
            // 
            this.pnlRgh2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRgh2.Location = new System.Drawing.Point(186, 0);
            this.pnlRgh2.Name = "pnlRgh2";
            this.pnlRgh2.Size = new System.Drawing.Size(8, 61);
            this.pnlRgh2.TabIndex = 2;
            // 
            // ebrActions
            // 
            this.ebrActions.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(228)))));
            this.ebrActions.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(228)))));
            this.ebrActions.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.Flat;
            this.ebrActions.Controls.Add(this.explorerBarContainerControl2);
            this.ebrActions.Controls.Add(this.explorerBarContainerControl3);
            this.ebrActions.Controls.Add(this.explorerBarContainerControl4);
            this.ebrActions.Controls.Add(this.explorerBarContainerControl5);
            this.ebrActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ebrActions.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(228)))));
            explorerBarGroup1.Container = true;
            explorerBarGroup1.ContainerControl = this.explorerBarContainerControl5;
            explorerBarGroup1.ContainerHeight = 134;
            explorerBarGroup1.Key = "Order Actions";
            explorerBarGroup1.Text = "Order Actions";
            explorerBarGroup2.Container = true;
            explorerBarGroup2.ContainerControl = this.explorerBarContainerControl4;
            explorerBarGroup2.ContainerHeight = 83;
            explorerBarGroup2.Key = "Information";
            explorerBarGroup2.Text = "Information";
            explorerBarGroup3.Container = true;
            explorerBarGroup3.ContainerControl = this.explorerBarContainerControl3;
            explorerBarGroup3.ContainerHeight = 270;
            explorerBarGroup3.Key = "Legend";
            explorerBarGroup3.Text = "Legend";
            explorerBarGroup4.Container = true;
            explorerBarGroup4.ContainerControl = this.explorerBarContainerControl2;
            explorerBarGroup4.ContainerHeight = 62;
            explorerBarGroup4.Expandable = false;
            explorerBarGroup4.Key = "Tool Tip";
            explorerBarGroup4.ShowGroupCaption = false;
            explorerBarGroup4.Text = "Tool Tip";
            explorerBarGroup4.Visible = false;
            this.ebrActions.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
            explorerBarGroup1,
            explorerBarGroup2,
            explorerBarGroup3,
            explorerBarGroup4});
            this.ebrActions.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
            this.ebrActions.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
            this.ebrActions.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(71)))), ((int)(((byte)(95)))));
            this.ebrActions.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Bottom;
            this.ebrActions.ItemsFormatStyle.BackColor = System.Drawing.Color.White;
            this.ebrActions.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.ebrActions.Location = new System.Drawing.Point(0, 0);
            this.ebrActions.Name = "ebrActions";
            this.ebrActions.Selectable = false;
            this.ebrActions.Size = new System.Drawing.Size(210, 672);
            this.ebrActions.TabIndex = 5;
            this.ebrActions.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.ebrActions.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
            // 
            // orderIcons
            // 
            this.orderIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.orderIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.orderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("orderIcons.ImageStream")));
            this.orderIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OrdersEditorPartRight
            // 
            this.Controls.Add(this.ebrActions);
            this.Name = "OrdersEditorPartRight";
            this.Size = new System.Drawing.Size(210, 672);
            this.explorerBarContainerControl5.ResumeLayout(false);
            this.explorerBarContainerControl4.ResumeLayout(false);
            this.explorerBarContainerControl3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnlImg1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlImg3.ResumeLayout(false);
            this.explorerBarContainerControl2.ResumeLayout(false);
            this.pnlDiv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ebrActions)).EndInit();
            this.ebrActions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// The base binding runs first. Each call names a control, then one of its properties or
		/// events, then a member as a string. A renamed member is therefore not caught at compile
		/// time.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();
            // Index 0 goes to the error legend and index 1 to the warning legend. Reordering the
            // stored icons swaps them, and fewer than two icons makes these lookups throw.
            this.pbxError.Image = this.orderIcons.Images[0];
            this.pbxWarning.Image = this.orderIcons.Images[1];
            BindMember(this.lblOrderCount, "Text", "OrderCountInfo");
            BindMember(this.lblLastDownload, "Text", "LastDownloadDate");
			BindMember(this.linkPrint, "LinkClicked", "PrintOrder");
            BindMember(this.linkPrintAll, "LinkClicked", "PrintAllOrders");
            BindMember(this.linkSettings, "LinkClicked", "EditOrderSettings");
            BindMember(this.linkEMail, "LinkClicked", "SendCustomerEmail");
		}
	}
}
