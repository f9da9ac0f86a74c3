using System;
using System.Collections;
using Janus.Windows.ExplorerBar;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat
{
	public class ImageEditorRightPart : ZalmeLin.Framework.EditFlow.UiPart
	{
		private ItemEventHandler itemClickHandler;
		private EventHandler NumWidthChangedHandler;
		private EventHandler NumHeightChangedHandler;
		private int previousWidthNumber;
		private int previousHeightNumber;

		private Janus.Windows.ExplorerBar.ExplorerBar expImageEditorRightPart;
		private System.Windows.Forms.ToolTip toolTip1;
		private Janus.Windows.EditControls.UIButton butRotate;
		private Janus.Windows.EditControls.UIButton butFlipHorizontally;
		private Janus.Windows.EditControls.UIButton butFlipVertically;
		private ZalmeLin.Framework.Components.Button4States b4sAspectRatio;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl ebContainerTransform;
		private System.Windows.Forms.Label lblWidth;
		private Janus.Windows.GridEX.EditControls.NumericEditBox numWidth;
		private Janus.Windows.GridEX.EditControls.NumericEditBox numHeight;
		private System.Windows.Forms.Label lblByteSize;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.Label lblSizeOnDisk;
		private System.Windows.Forms.Label lblRotate;
		private System.Windows.Forms.Label lblFlip;
		private System.Windows.Forms.Label lblAutomaticSize;
		private ZalmeLin.Framework.Components.TrackBarEx trackBarColourAdjustment;
		private System.Windows.Forms.Panel panel1;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl ebContainerAdjust;
		protected Janus.Windows.EditControls.UIComboBox cmbPredefinedSizes;
		private ZalmeLin.Framework.Binding.IItemsCollectionFormatter predefinedSizesFormatter = new ZalmeLin.Framework.Binding.PropertyTypeBridge.ObjectToUiComboBoxItemFormatter(true);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ZalmeLin.Framework.Components.RadioButtonGroup rbgAlign;
		private Janus.Windows.EditControls.UIRadioButton rbRight;
		private Janus.Windows.EditControls.UIRadioButton rbLeft;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl ebContainerImageAlignment;
		private ZalmeLin.Framework.Components.StandaloneExplorerBarGroupCollection functionsGroups;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl1;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
		private ZalmeLin.Framework.Components.LinkLabelEx lblUndoLast;
		private ZalmeLin.Framework.Components.LinkLabelEx lblUndoAll;

		public ImageEditorRightPart()
		{
			InitializeComponent();
			functionsGroups = new ZalmeLin.Framework.Components.StandaloneExplorerBarGroupCollection((ICollection)expImageEditorRightPart.Groups);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageEditorRightPart));
			this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.lblUndoAll = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lblUndoLast = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.ebContainerAdjust = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.trackBarColourAdjustment = new ZalmeLin.Framework.Components.TrackBarEx();
			this.ebContainerTransform = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.b4sAspectRatio = new ZalmeLin.Framework.Components.Button4States();
			this.cmbPredefinedSizes = new Janus.Windows.EditControls.UIComboBox();
			this.lblAutomaticSize = new System.Windows.Forms.Label();
			this.butFlipVertically = new Janus.Windows.EditControls.UIButton();
			this.butFlipHorizontally = new Janus.Windows.EditControls.UIButton();
			this.butRotate = new Janus.Windows.EditControls.UIButton();
			this.numHeight = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.numWidth = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblByteSize = new System.Windows.Forms.Label();
			this.lblSizeOnDisk = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblHeight = new System.Windows.Forms.Label();
			this.lblRotate = new System.Windows.Forms.Label();
			this.lblFlip = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.ebContainerImageAlignment = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.rbLeft = new Janus.Windows.EditControls.UIRadioButton();
			this.rbRight = new Janus.Windows.EditControls.UIRadioButton();
			this.expImageEditorRightPart = new Janus.Windows.ExplorerBar.ExplorerBar();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup2 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup4 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup5 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup3 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem2 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			this.explorerBarContainerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.rbgAlign = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
			this.explorerBarContainerControl2.SuspendLayout();
			this.ebContainerAdjust.SuspendLayout();
			this.ebContainerTransform.SuspendLayout();
			this.ebContainerImageAlignment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expImageEditorRightPart)).BeginInit();
			this.expImageEditorRightPart.SuspendLayout();
			this.SuspendLayout();
			// 
			// explorerBarContainerControl2
			// 
			this.explorerBarContainerControl2.Controls.Add(this.lblUndoAll);
			this.explorerBarContainerControl2.Controls.Add(this.lblUndoLast);
			this.explorerBarContainerControl2.Location = new System.Drawing.Point(7, 26);
			this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
			this.explorerBarContainerControl2.Size = new System.Drawing.Size(226, 38);
			this.explorerBarContainerControl2.TabIndex = 5;
			// 
			// lblUndoAll
			// 
			this.lblUndoAll.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblUndoAll.BackColor = System.Drawing.Color.Transparent;
			this.lblUndoAll.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(140)))), ((int)(((byte)(127)))));
			this.lblUndoAll.Image = ((System.Drawing.Image)(resources.GetObject("lblUndoAll.Image")));
			this.lblUndoAll.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
			this.lblUndoAll.ImageSize = new System.Drawing.Size(16, 16);
			this.lblUndoAll.ImageTextSpacing = 3;
			this.lblUndoAll.LinkArea = new System.Windows.Forms.LinkArea(0, 8);
			this.lblUndoAll.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblUndoAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.lblUndoAll.LinkText = "Undo All";
			this.lblUndoAll.Location = new System.Drawing.Point(120, 8);
			this.lblUndoAll.Name = "lblUndoAll";
			this.lblUndoAll.Size = new System.Drawing.Size(88, 23);
			this.lblUndoAll.TabIndex = 1;
			this.lblUndoAll.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleCenter;
			this.lblUndoAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
			// 
			// lblUndoLast
			// 
			this.lblUndoLast.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblUndoLast.BackColor = System.Drawing.Color.Transparent;
			this.lblUndoLast.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(140)))), ((int)(((byte)(127)))));
			this.lblUndoLast.Image = ((System.Drawing.Image)(resources.GetObject("lblUndoLast.Image")));
			this.lblUndoLast.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.MiddleLeft;
			this.lblUndoLast.ImageSize = new System.Drawing.Size(16, 16);
			this.lblUndoLast.ImageTextSpacing = 3;
			this.lblUndoLast.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
			this.lblUndoLast.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblUndoLast.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.lblUndoLast.LinkText = "Undo Last";
			this.lblUndoLast.Location = new System.Drawing.Point(8, 8);
			this.lblUndoLast.Name = "lblUndoLast";
			this.lblUndoLast.Size = new System.Drawing.Size(72, 23);
			this.lblUndoLast.TabIndex = 0;
			this.lblUndoLast.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.MiddleCenter;
			this.lblUndoLast.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
			// 
			// ebContainerAdjust
			// 
			this.ebContainerAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			this.ebContainerAdjust.Controls.Add(this.trackBarColourAdjustment);
			this.ebContainerAdjust.Location = new System.Drawing.Point(7, 95);
			this.ebContainerAdjust.Name = "ebContainerAdjust";
			this.ebContainerAdjust.Size = new System.Drawing.Size(226, 30);
			this.ebContainerAdjust.TabIndex = 0;
			// 
			// trackBarColourAdjustment
			// 
			this.trackBarColourAdjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarColourAdjustment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarColourAdjustment.BackgroundImage")));
			this.trackBarColourAdjustment.BackgroundImageFocused = ((System.Drawing.Image)(resources.GetObject("trackBarColourAdjustment.BackgroundImageFocused")));
			this.trackBarColourAdjustment.BackgroungImageDisabled = null;
			this.trackBarColourAdjustment.Cursor = System.Windows.Forms.Cursors.Hand;
			this.trackBarColourAdjustment.Location = new System.Drawing.Point(14, 10);
			this.trackBarColourAdjustment.MaximumValue = 255;
			this.trackBarColourAdjustment.Name = "trackBarColourAdjustment";
			this.trackBarColourAdjustment.Size = new System.Drawing.Size(198, 11);
			this.trackBarColourAdjustment.TabIndex = 0;
			this.toolTip1.SetToolTip(this.trackBarColourAdjustment, "Adjust colour schema");
			this.trackBarColourAdjustment.TrackerDragImage = ((System.Drawing.Image)(resources.GetObject("trackBarColourAdjustment.TrackerDragImage")));
			this.trackBarColourAdjustment.TrackerFocused = false;
			this.trackBarColourAdjustment.TrackerImage = ((System.Drawing.Image)(resources.GetObject("trackBarColourAdjustment.TrackerImage")));
			this.trackBarColourAdjustment.Value = 0;
			this.trackBarColourAdjustment.ValueDrag = 0;
			// 
			// ebContainerTransform
			// 
			this.ebContainerTransform.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			this.ebContainerTransform.Controls.Add(this.b4sAspectRatio);
			this.ebContainerTransform.Controls.Add(this.cmbPredefinedSizes);
			this.ebContainerTransform.Controls.Add(this.lblAutomaticSize);
			this.ebContainerTransform.Controls.Add(this.butFlipVertically);
			this.ebContainerTransform.Controls.Add(this.butFlipHorizontally);
			this.ebContainerTransform.Controls.Add(this.butRotate);
			this.ebContainerTransform.Controls.Add(this.numHeight);
			this.ebContainerTransform.Controls.Add(this.numWidth);
			this.ebContainerTransform.Controls.Add(this.lblByteSize);
			this.ebContainerTransform.Controls.Add(this.lblSizeOnDisk);
			this.ebContainerTransform.Controls.Add(this.panel1);
			this.ebContainerTransform.Controls.Add(this.lblHeight);
			this.ebContainerTransform.Controls.Add(this.lblRotate);
			this.ebContainerTransform.Controls.Add(this.lblFlip);
			this.ebContainerTransform.Controls.Add(this.lblWidth);
			this.ebContainerTransform.Location = new System.Drawing.Point(7, 156);
			this.ebContainerTransform.Name = "ebContainerTransform";
			this.ebContainerTransform.Size = new System.Drawing.Size(226, 137);
			this.ebContainerTransform.TabIndex = 1;
			// 
			// b4sAspectRatio
			// 
			this.b4sAspectRatio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("b4sAspectRatio.BackgroundImage")));
			this.b4sAspectRatio.ButtonState = ZalmeLin.Framework.Components.ButtonStates.Stateless;
			this.b4sAspectRatio.Cursor = System.Windows.Forms.Cursors.Hand;
			this.b4sAspectRatio.Location = new System.Drawing.Point(72, 21);
			this.b4sAspectRatio.Name = "b4sAspectRatio";
			this.b4sAspectRatio.Size = new System.Drawing.Size(25, 28);
			this.b4sAspectRatio.TabIndex = 4;
			this.toolTip1.SetToolTip(this.b4sAspectRatio, "Aspect ratio");
			// 
			// cmbPredefinedSizes
			// 
			this.cmbPredefinedSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPredefinedSizes.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
			this.cmbPredefinedSizes.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbPredefinedSizes.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
			this.cmbPredefinedSizes.Location = new System.Drawing.Point(104, 25);
			this.cmbPredefinedSizes.Name = "cmbPredefinedSizes";
			this.cmbPredefinedSizes.Size = new System.Drawing.Size(112, 21);
			this.cmbPredefinedSizes.TabIndex = 6;
			this.cmbPredefinedSizes.UseThemes = false;
			// 
			// lblAutomaticSize
			// 
			this.lblAutomaticSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAutomaticSize.AutoSize = true;
			this.lblAutomaticSize.BackColor = System.Drawing.Color.Transparent;
			this.lblAutomaticSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblAutomaticSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(118)))), ((int)(((byte)(141)))));
			this.lblAutomaticSize.Location = new System.Drawing.Point(104, 8);
			this.lblAutomaticSize.Name = "lblAutomaticSize";
			this.lblAutomaticSize.Size = new System.Drawing.Size(87, 17);
			this.lblAutomaticSize.TabIndex = 5;
			this.lblAutomaticSize.Text = "Automatic resize";
			// 
			// butFlipVertically
			// 
			this.butFlipVertically.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butFlipVertically.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butFlipVertically.Cursor = System.Windows.Forms.Cursors.Hand;
			this.butFlipVertically.Location = new System.Drawing.Point(189, 74);
			this.butFlipVertically.Name = "butFlipVertically";
			this.butFlipVertically.Size = new System.Drawing.Size(19, 18);
			this.butFlipVertically.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipVertically.StateStyles.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipVertically.StateStyles.FormatStyle.BackgroundImage")));
			this.butFlipVertically.StateStyles.HotFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipVertically.StateStyles.HotFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipVertically.StateStyles.HotFormatStyle.BackgroundImage")));
			this.butFlipVertically.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipVertically.StateStyles.PressedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipVertically.StateStyles.PressedFormatStyle.BackgroundImage")));
			this.butFlipVertically.StateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipVertically.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipVertically.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.butFlipVertically.TabIndex = 11;
			this.toolTip1.SetToolTip(this.butFlipVertically, "Flip horizontally");
			this.butFlipVertically.UseThemes = false;
			// 
			// butFlipHorizontally
			// 
			this.butFlipHorizontally.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butFlipHorizontally.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butFlipHorizontally.Cursor = System.Windows.Forms.Cursors.Hand;
			this.butFlipHorizontally.Location = new System.Drawing.Point(168, 74);
			this.butFlipHorizontally.Name = "butFlipHorizontally";
			this.butFlipHorizontally.Size = new System.Drawing.Size(19, 18);
			this.butFlipHorizontally.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipHorizontally.StateStyles.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipHorizontally.StateStyles.FormatStyle.BackgroundImage")));
			this.butFlipHorizontally.StateStyles.HotFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipHorizontally.StateStyles.HotFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipHorizontally.StateStyles.HotFormatStyle.BackgroundImage")));
			this.butFlipHorizontally.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipHorizontally.StateStyles.PressedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipHorizontally.StateStyles.PressedFormatStyle.BackgroundImage")));
			this.butFlipHorizontally.StateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butFlipHorizontally.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFlipHorizontally.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.butFlipHorizontally.TabIndex = 10;
			this.toolTip1.SetToolTip(this.butFlipHorizontally, "Flip vertically");
			this.butFlipHorizontally.UseThemes = false;
			// 
			// butRotate
			// 
			this.butRotate.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butRotate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.butRotate.Location = new System.Drawing.Point(77, 74);
			this.butRotate.Name = "butRotate";
			this.butRotate.Size = new System.Drawing.Size(19, 18);
			this.butRotate.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butRotate.StateStyles.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRotate.StateStyles.FormatStyle.BackgroundImage")));
			this.butRotate.StateStyles.HotFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butRotate.StateStyles.HotFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRotate.StateStyles.HotFormatStyle.BackgroundImage")));
			this.butRotate.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butRotate.StateStyles.PressedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRotate.StateStyles.PressedFormatStyle.BackgroundImage")));
			this.butRotate.StateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.butRotate.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRotate.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.butRotate.TabIndex = 8;
			this.toolTip1.SetToolTip(this.butRotate, "Rotate");
			this.butRotate.UseThemes = false;
			// 
			// numHeight
			// 
			this.numHeight.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numHeight.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numHeight.EditMode = Janus.Windows.GridEX.NumericEditMode.PositiveInteger;
			this.numHeight.Location = new System.Drawing.Point(26, 38);
			this.numHeight.MaxLength = 4;
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(45, 21);
			this.numHeight.TabIndex = 3;
			this.numHeight.Text = "0";
			this.numHeight.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.toolTip1.SetToolTip(this.numHeight, "Height");
			this.numHeight.Value = 0;
			this.numHeight.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
			this.numHeight.Enter += new System.EventHandler(this.numHeight_Enter);
			this.numHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numHeight_KeyDown);
			this.numHeight.Leave += new System.EventHandler(this.numHeight_Leave);
			// 
			// numWidth
			// 
			this.numWidth.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numWidth.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numWidth.EditMode = Janus.Windows.GridEX.NumericEditMode.PositiveInteger;
			this.numWidth.Location = new System.Drawing.Point(26, 11);
			this.numWidth.MaxLength = 4;
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(45, 21);
			this.numWidth.TabIndex = 1;
			this.numWidth.Text = "0";
			this.numWidth.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.toolTip1.SetToolTip(this.numWidth, "Width");
			this.numWidth.Value = 0;
			this.numWidth.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
			this.numWidth.Enter += new System.EventHandler(this.numWidth_Enter);
			this.numWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numWidth_KeyDown);
			this.numWidth.Leave += new System.EventHandler(this.numWidth_Leave);
			// 
			// lblByteSize
			// 
			this.lblByteSize.BackColor = System.Drawing.Color.Transparent;
			this.lblByteSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
			this.lblByteSize.Location = new System.Drawing.Point(96, 110);
			this.lblByteSize.Name = "lblByteSize";
			this.lblByteSize.Size = new System.Drawing.Size(63, 20);
			this.lblByteSize.TabIndex = 14;
			this.lblByteSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSizeOnDisk
			// 
			this.lblSizeOnDisk.AutoSize = true;
			this.lblSizeOnDisk.BackColor = System.Drawing.Color.Transparent;
			this.lblSizeOnDisk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSizeOnDisk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
			this.lblSizeOnDisk.Location = new System.Drawing.Point(9, 112);
			this.lblSizeOnDisk.Name = "lblSizeOnDisk";
			this.lblSizeOnDisk.Size = new System.Drawing.Size(67, 17);
			this.lblSizeOnDisk.TabIndex = 13;
			this.lblSizeOnDisk.Text = "Size on disk:";
			this.lblSizeOnDisk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(172)))), ((int)(((byte)(174)))));
			this.panel1.Location = new System.Drawing.Point(8, 104);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(208, 2);
			this.panel1.TabIndex = 12;
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSize = true;
			this.lblHeight.BackColor = System.Drawing.Color.Transparent;
			this.lblHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(118)))), ((int)(((byte)(141)))));
			this.lblHeight.Location = new System.Drawing.Point(8, 42);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(12, 17);
			this.lblHeight.TabIndex = 2;
			this.lblHeight.Text = "H";
			// 
			// lblRotate
			// 
			this.lblRotate.AutoSize = true;
			this.lblRotate.BackColor = System.Drawing.Color.Transparent;
			this.lblRotate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblRotate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(118)))), ((int)(((byte)(141)))));
			this.lblRotate.Location = new System.Drawing.Point(24, 76);
			this.lblRotate.Name = "lblRotate";
			this.lblRotate.Size = new System.Drawing.Size(37, 17);
			this.lblRotate.TabIndex = 7;
			this.lblRotate.Text = "Rotate";
			// 
			// lblFlip
			// 
			this.lblFlip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFlip.AutoSize = true;
			this.lblFlip.BackColor = System.Drawing.Color.Transparent;
			this.lblFlip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFlip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(118)))), ((int)(((byte)(141)))));
			this.lblFlip.Location = new System.Drawing.Point(140, 76);
			this.lblFlip.Name = "lblFlip";
			this.lblFlip.Size = new System.Drawing.Size(22, 17);
			this.lblFlip.TabIndex = 9;
			this.lblFlip.Text = "Flip";
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.BackColor = System.Drawing.Color.Transparent;
			this.lblWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblWidth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(118)))), ((int)(((byte)(141)))));
			this.lblWidth.Location = new System.Drawing.Point(7, 13);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(14, 17);
			this.lblWidth.TabIndex = 0;
			this.lblWidth.Text = "W";
			// 
			// ebContainerImageAlignment
			// 
			this.ebContainerImageAlignment.Controls.Add(this.rbLeft);
			this.ebContainerImageAlignment.Controls.Add(this.rbRight);
			this.ebContainerImageAlignment.Location = new System.Drawing.Point(7, 376);
			this.ebContainerImageAlignment.Name = "ebContainerImageAlignment";
			this.ebContainerImageAlignment.Size = new System.Drawing.Size(226, 37);
			this.ebContainerImageAlignment.TabIndex = 2;
			// 
			// rbLeft
			// 
			this.rbLeft.BackColor = System.Drawing.Color.Transparent;
			this.rbLeft.Checked = true;
			this.rbLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbLeft.ForeColor = System.Drawing.Color.Black;
			this.rbLeft.Location = new System.Drawing.Point(14, 8);
			this.rbLeft.Name = "rbLeft";
			this.rbLeft.Size = new System.Drawing.Size(70, 24);
			this.rbLeft.TabIndex = 0;
			this.rbLeft.TabStop = true;
			this.rbLeft.Text = "Left";
			this.rbLeft.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// rbRight
			// 
			this.rbRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rbRight.BackColor = System.Drawing.Color.Transparent;
			this.rbRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.rbRight.ForeColor = System.Drawing.Color.Black;
			this.rbRight.Location = new System.Drawing.Point(164, 8);
			this.rbRight.Name = "rbRight";
			this.rbRight.Size = new System.Drawing.Size(52, 24);
			this.rbRight.TabIndex = 1;
			this.rbRight.Text = "Right";
			this.rbRight.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// expImageEditorRightPart
			// 
			this.expImageEditorRightPart.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(228)))));
			this.expImageEditorRightPart.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(177)))), ((int)(((byte)(207)))));
			this.expImageEditorRightPart.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
			this.expImageEditorRightPart.Controls.Add(this.ebContainerTransform);
			this.expImageEditorRightPart.Controls.Add(this.ebContainerAdjust);
			this.expImageEditorRightPart.Controls.Add(this.ebContainerImageAlignment);
			this.expImageEditorRightPart.Controls.Add(this.explorerBarContainerControl1);
			this.expImageEditorRightPart.Controls.Add(this.explorerBarContainerControl2);
			this.expImageEditorRightPart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.expImageEditorRightPart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.expImageEditorRightPart.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
            explorerBarGroup2,
            explorerBarGroup4,
            explorerBarGroup1,
            explorerBarGroup5,
            explorerBarGroup3});
			this.expImageEditorRightPart.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Bottom;
			this.expImageEditorRightPart.HoverItemFormatStyle.BackgroundThemeStyle = Janus.Windows.ExplorerBar.BackgroundThemeStyle.Blue;
			this.expImageEditorRightPart.Location = new System.Drawing.Point(0, 0);
			this.expImageEditorRightPart.Name = "expImageEditorRightPart";
			this.expImageEditorRightPart.Selectable = false;
			this.expImageEditorRightPart.Size = new System.Drawing.Size(240, 536);
			this.expImageEditorRightPart.TabIndex = 0;
			this.expImageEditorRightPart.Text = "explorerBar2";
			this.expImageEditorRightPart.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
			this.expImageEditorRightPart.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2007;
			this.expImageEditorRightPart.ItemClick += new Janus.Windows.ExplorerBar.ItemEventHandler(this.expImageEditorRightPart_ItemClick);
			// 
			// explorerBarGroup2
			// 
			explorerBarGroup2.Container = true;
			explorerBarGroup2.ContainerControl = this.explorerBarContainerControl2;
			explorerBarGroup2.ContainerHeight = 39;
			explorerBarGroup2.Expandable = false;
			explorerBarGroup2.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			explorerBarGroup2.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
			explorerBarGroup2.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(71)))), ((int)(((byte)(95)))));
			explorerBarGroup2.Key = "undoChanges";
			explorerBarGroup2.Text = "Undo Changes";
			// 
			// explorerBarGroup4
			// 
			explorerBarGroup4.Container = true;
			explorerBarGroup4.ContainerControl = this.ebContainerAdjust;
			explorerBarGroup4.ContainerHeight = 31;
			explorerBarGroup4.Expandable = false;
			explorerBarGroup4.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			explorerBarGroup4.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
			explorerBarGroup4.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(71)))), ((int)(((byte)(95)))));
			explorerBarGroup4.Key = "adjustImageColourSchema";
			explorerBarGroup4.Text = "Adjust Image Colour Scheme";
			// 
			// explorerBarGroup1
			// 
			explorerBarGroup1.Container = true;
			explorerBarGroup1.ContainerControl = this.ebContainerTransform;
			explorerBarGroup1.ContainerHeight = 138;
			explorerBarGroup1.Expandable = false;
			explorerBarGroup1.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			explorerBarGroup1.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
			explorerBarGroup1.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(71)))), ((int)(((byte)(95)))));
			explorerBarGroup1.Key = "transformImage";
			explorerBarGroup1.Text = "Transform Image";
			// 
			// explorerBarGroup5
			// 
			explorerBarGroup5.ContainerHeight = 40;
			explorerBarGroup5.Expandable = false;
			explorerBarGroup5.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			explorerBarGroup5.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
			explorerBarGroup5.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(71)))), ((int)(((byte)(95)))));
			explorerBarGroup5.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
            explorerBarItem2});
			explorerBarGroup5.Key = "effects";
			explorerBarGroup5.Text = "Effects";
			// 
			// explorerBarItem2
			// 
			explorerBarItem2.Cursor = System.Windows.Forms.Cursors.Hand;
			explorerBarItem2.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			explorerBarItem2.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(104)))), ((int)(((byte)(141)))));
			explorerBarItem2.Key = "makeNegative";
			explorerBarItem2.Text = "Make negative";
			explorerBarItem2.ToolTipText = "Make the image negative";
			// 
			// explorerBarGroup3
			// 
			explorerBarGroup3.Container = true;
			explorerBarGroup3.ContainerControl = this.ebContainerImageAlignment;
			explorerBarGroup3.ContainerHeight = 38;
			explorerBarGroup3.Expandable = false;
			explorerBarGroup3.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(249)))));
			explorerBarGroup3.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(196)))), ((int)(((byte)(214)))));
			explorerBarGroup3.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(71)))), ((int)(((byte)(95)))));
			explorerBarGroup3.Key = "imageAlignment";
			explorerBarGroup3.Text = "Image Alignment";
			// 
			// explorerBarContainerControl1
			// 
			this.explorerBarContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.explorerBarContainerControl1.Name = "explorerBarContainerControl1";
			this.explorerBarContainerControl1.Size = new System.Drawing.Size(0, 0);
			this.explorerBarContainerControl1.TabIndex = 4;
			// 
			// ImageEditorRightPart
			// 
			this.Controls.Add(this.expImageEditorRightPart);
			this.Name = "ImageEditorRightPart";
			this.Size = new System.Drawing.Size(240, 536);
			this.explorerBarContainerControl2.ResumeLayout(false);
			this.ebContainerAdjust.ResumeLayout(false);
			this.ebContainerTransform.ResumeLayout(false);
			this.ebContainerImageAlignment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expImageEditorRightPart)).EndInit();
			this.expImageEditorRightPart.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		protected override void BindControls()
		{
			base.BindControls();
			// MediaEditorData properties binding
			rbgAlign.Clear();
			rbgAlign.Add(rbLeft, MediaEditorData.Align.Left);
			rbgAlign.Add(rbRight, MediaEditorData.Align.Right);
			BindMember(this, "HasImageAlign");
			BindMember(rbgAlign, "ChosenTag", "ImageAlign");
			BindMember(trackBarColourAdjustment, "Value", "Adjustment");
			BindMember(butRotate, "Click", "RotateImage");
			BindMember(butFlipHorizontally, "Click", "FlipHorizontal");
			BindMember(butFlipVertically, "Click", "FlipVertical");
			BindMember(lblByteSize, "Text", "ImageSizeOnDisk");

			BindMember(this, "ItemClick", "MakeNegative");
			BindMember(b4sAspectRatio, "MouseDown", "ToggleFixedAspectRatio");
			BindMember(this, "NumWidthValue", "ImageWidthBox");
			BindMember(this, "NumHeightValue", "ImageHeightBox");


			BindListProperty(cmbPredefinedSizes, "Items", "PredefinedSizes", predefinedSizesFormatter);
			BindProperty(cmbPredefinedSizes, "SelectedItem", "SelectedPredefinedSize", (ZalmeLin.Framework.Binding.PropertyTypeBridge.IViewFormatter)predefinedSizesFormatter);
			BindMember(expImageEditorRightPart, "Enabled", "IsAllowEdit");

			BindMember(lblUndoLast, "LinkClicked", "UndoLastChange");
			BindMember(lblUndoLast, "Enabled", "CanUndoLast");

			BindMember(lblUndoAll, "LinkClicked", "UndoAllChanges");
			BindMember(lblUndoAll, "Enabled", "IsChanged");
		}
		#endregion

		private void numWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				lblByteSize.Focus();
			}
		}

		private void numHeight_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				lblByteSize.Focus();
				NumHeightValue = (int)numHeight.Value;
			}
		}

		private void numWidth_Leave(object sender, System.EventArgs e)
		{
			if ((int)numWidth.Value > 2)
			{
				NumWidthValue = (int)numWidth.Value;
			
			}
			else { numWidth.Value = previousWidthNumber;}
		}

		private void numWidth_Enter(object sender, System.EventArgs e)
		{
			previousWidthNumber = (int)numWidth.Value;
		}


		private void numHeight_Enter(object sender, System.EventArgs e)
		{
			previousHeightNumber = (int)numHeight.Value;
		}

		private void numHeight_Leave(object sender, System.EventArgs e)
		{
			if ((int)numHeight.Value > 2)
			{
				NumHeightValue = (int)numHeight.Value;
			}
			else { numHeight.Value = previousHeightNumber;}
		}


		private int numWidthValue=0;
		private int numHeightValue=0;

		public int NumWidthValue {
			get{return numWidthValue;}
			set{numWidthValue= value; 
				numWidth.Value = value;
				//Numeric Edit Box does not have Value changed event
				if (NumWidthChangedHandler != null)
					NumWidthChangedHandler(this, EventArgs.Empty);
				}
		}
		
		public int NumHeightValue {
			get{return numHeightValue;}
			set{numHeightValue= value; 
				numHeight.Value = value;
				//Numeric Edit Box does not have Value changed event
				if (NumHeightChangedHandler != null)
					NumHeightChangedHandler(this, EventArgs.Empty);
				}
		}
		public event ItemEventHandler ItemClick
		{
			add { itemClickHandler += value; }
			remove { itemClickHandler -= value; }
		}

		public event EventHandler NumWidthValueChanged
		{
			add { NumWidthChangedHandler += value; }
			remove { NumWidthChangedHandler -= value; }
		}
		public event EventHandler NumHeightValueChanged
		{
			add { NumHeightChangedHandler += value; }
			remove { NumHeightChangedHandler -= value; }
		}


		public ExplorerBar ExplorerBar
		{
			get { return this.expImageEditorRightPart; }
		}

		private void expImageEditorRightPart_ItemClick(object sender, ItemEventArgs e)
		{
			OnItemClick(e);
		}

		protected virtual void OnItemClick(ItemEventArgs e)
		{
			if (itemClickHandler != null)
				itemClickHandler(this, e);
		}

		public bool HasImageAlign
		{
			get
			{
				return functionsGroups["imageAlignment"].Visible;
			}
	
			set
			{
				functionsGroups["imageAlignment"].Visible = value;
			}
		}
	}
}
