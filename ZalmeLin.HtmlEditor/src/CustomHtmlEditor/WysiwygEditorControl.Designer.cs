using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.HtmlEditor.CustomHtmlEditor {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Janus.Windows.EditControls;
  using Janus.Windows.UI;
  using Janus.Windows.UI.CommandBars;
  using ZalmeLin.Framework.CommonUtils;
  using ZalmeLin.Framework.HtmlEditorService;
  using ZalmeLin.HtmlEditor.CustomHtmlEditor;
  using ZalmeLin.HtmlEditor.CustomHtmlEditor.Actions;

  public class WysiwygEditorControl : UserControl, ICommandManagerOwner {
    private IContainer components;
    private UICommandManager uiCommandManager1;
    private UICommandBar uiCommandBar1;
    private ImageList imList;
    private Janus.Windows.UI.CommandBars.UICommand bold;
    private Janus.Windows.UI.CommandBars.UICommand italic;
    private Janus.Windows.UI.CommandBars.UICommand underline;
    private WysiwygEditorControlCore wysiwygEditorControlCore;
    private Janus.Windows.UI.CommandBars.UICommand Cut;
    private Janus.Windows.UI.CommandBars.UICommand Paste;
    private Janus.Windows.UI.CommandBars.UICommand Delete;
    private Janus.Windows.UI.CommandBars.UICommand Undo;
    private Janus.Windows.UI.CommandBars.UICommand Redo;
    private Janus.Windows.UI.CommandBars.UICommand CreateLink;
    private Janus.Windows.UI.CommandBars.UICommand FontSize;
    private Janus.Windows.UI.CommandBars.UICommand FontName;
    private Janus.Windows.UI.CommandBars.UICommand ForeClr;
    private Janus.Windows.UI.CommandBars.UICommand BackClr;
    private Janus.Windows.UI.CommandBars.UICommand JustifyLeft;
    private Janus.Windows.UI.CommandBars.UICommand JustifyCenter;
    private Janus.Windows.UI.CommandBars.UICommand JustifyRight;
    private Janus.Windows.UI.CommandBars.UICommand FontIndent;
    private Janus.Windows.UI.CommandBars.UICommand FontOutdent;
    private Janus.Windows.UI.CommandBars.UICommand InsertImage;
    private Janus.Windows.UI.CommandBars.UICommand ListOrdered;
    private Janus.Windows.UI.CommandBars.UICommand ListUnordered;
    private Janus.Windows.UI.CommandBars.UICommand Paste2;
    private Janus.Windows.UI.CommandBars.UICommand Copy2;
    private UIContextMenu uiContextMenu1;
    private Janus.Windows.UI.CommandBars.UICommand Copy3;
    private Janus.Windows.UI.CommandBars.UICommand Cut2;
    private Janus.Windows.UI.CommandBars.UICommand Paste3;
    private Janus.Windows.UI.CommandBars.UICommand SelectAll;
    private Janus.Windows.UI.CommandBars.UICommand SelectAll1;
    private Janus.Windows.UI.CommandBars.UICommand JustifyFull;
    private UIFontPicker cbFontPicker;
    private UIComboBox cbSizePicker;
    private UIColorButton cbColorPicker;
    private UIColorButton cbBackColor;
    private UIColorButton cbColorPick;
    private UIColorButton cbBackCol;
    private UIComboBox cbSizePick;
    private UIFontPicker cbFontPick;
    private UICommandBar uiCommandBar2;
    private Janus.Windows.UI.CommandBars.UICommand Redo1;
    private Janus.Windows.UI.CommandBars.UICommand Undo1;
    private Janus.Windows.UI.CommandBars.UICommand Cut1;
    private Janus.Windows.UI.CommandBars.UICommand Copy1;
    private Janus.Windows.UI.CommandBars.UICommand Paste1;
    private Janus.Windows.UI.CommandBars.UICommand CreateLink1;
    private Janus.Windows.UI.CommandBars.UICommand BackColor1;
    private Janus.Windows.UI.CommandBars.UICommand InsertImage1;
    private Janus.Windows.UI.CommandBars.UICommand separator;
    private Janus.Windows.UI.CommandBars.UICommand separator1;
    private Janus.Windows.UI.CommandBars.UICommand separator3;
    private Janus.Windows.UI.CommandBars.UICommand separator4;
    private Janus.Windows.UI.CommandBars.UICommand FontSize1;
    private Janus.Windows.UI.CommandBars.UICommand ForeColor1;
    private Janus.Windows.UI.CommandBars.UICommand BackColor2;
    private Janus.Windows.UI.CommandBars.UICommand FontSize2;
    private Janus.Windows.UI.CommandBars.UICommand ForeColor2;
    private Janus.Windows.UI.CommandBars.UICommand FontSize3;
    private Janus.Windows.UI.CommandBars.UICommand FontName1;
    private Janus.Windows.UI.CommandBars.UICommand ForeColor3;
    private Janus.Windows.UI.CommandBars.UICommand separator2;
    private Janus.Windows.UI.CommandBars.UICommand Bold1;
    private Janus.Windows.UI.CommandBars.UICommand Italic1;
    private Janus.Windows.UI.CommandBars.UICommand Underline1;
    private Janus.Windows.UI.CommandBars.UICommand Bold2;
    private Janus.Windows.UI.CommandBars.UICommand separator5;
    private Janus.Windows.UI.CommandBars.UICommand Italic2;
    private Janus.Windows.UI.CommandBars.UICommand Underline2;
    private Janus.Windows.UI.CommandBars.UICommand JustifyLeft1;
    private Janus.Windows.UI.CommandBars.UICommand JustifyCenter1;
    private Janus.Windows.UI.CommandBars.UICommand JustifyRight1;
    private Janus.Windows.UI.CommandBars.UICommand Italic3;
    private Janus.Windows.UI.CommandBars.UICommand Underline3;
    private Janus.Windows.UI.CommandBars.UICommand JustifyLeft2;
    private Janus.Windows.UI.CommandBars.UICommand JustifyCenter2;
    private Janus.Windows.UI.CommandBars.UICommand JustifyRight2;
    private Janus.Windows.UI.CommandBars.UICommand InsertOrderedList1;
    private Janus.Windows.UI.CommandBars.UICommand InsertUnorderedList1;
    private Janus.Windows.UI.CommandBars.UICommand Indent1;
    private Janus.Windows.UI.CommandBars.UICommand Outdent1;
    private Janus.Windows.UI.CommandBars.UICommand JustifyFull1;
    private Janus.Windows.UI.CommandBars.UICommand ForeColor4;
    private Janus.Windows.UI.CommandBars.UICommand Copy;
    private Janus.Windows.UI.CommandBars.UICommand InsertMediaLink;
    private UIRebar BottomRebar1;
    private UIRebar TopRebar1;
    private UIRebar LeftRebar1;
    private UIRebar RightRebar1;
    private Janus.Windows.UI.CommandBars.UICommand InsertMediaLink1;

    public WysiwygEditorControl() {
      this.InitializeComponent();
      this.cbFontPicker.VisualStyle = VisualStyle.Office2007;
      this.AddDocumentCommandAction("Bold");
      this.AddDocumentCommandAction("Italic");
      this.AddDocumentCommandAction("Underline");
      this.AddDocumentCommandAction("Cut");
      this.AddDocumentCommandAction("Copy");
      this.AddDocumentCommandAction("Paste");
      this.AddDocumentCommandAction("Delete");
      this.AddDocumentCommandAction("Undo");
      this.AddDocumentCommandAction("Redo");
      this.AddDocumentCommandAction("Redo");
      this.AddDocumentCommandAction("SelectAll");
      this.AddSimpleAction("JustifyFull");
      this.AddSimpleAction("JustifyLeft");
      this.AddSimpleAction("JustifyRight");
      this.AddSimpleAction("JustifyCenter");
      this.AddSimpleAction("Indent");
      this.AddSimpleAction("Outdent");
      this.AddSimpleAction("InsertOrderedList");
      this.AddSimpleAction("InsertUnorderedList");
      this.SimpleOperationWithParamsAction("FontSize", new FontSizeFormatter());
      this.SimpleOperationWithParamsAction("FontName", new FontFamilyFormatter());
      var colorFormatter = new ColorFormatter();
      colorFormatter.ForeColor = true;
      this.SimpleOperationWithParamsAction("ForeColor", colorFormatter);
      this.SimpleOperationWithParamsAction("BackColor", new ColorFormatter());
      var insertLinkAction = new InsertLinkAction();
      this.wysiwygEditorControlCore.Actions.AddAction(insertLinkAction);
      var insertMLinkAction = new InsertMediaLinkAction();
      this.wysiwygEditorControlCore.Actions.AddAction(insertMLinkAction);
      this.uiCommandManager1.Commands[insertLinkAction.Key].Tag = new CheckedFormatter();
      var insertImageAction = new InsertImageAction();
      this.wysiwygEditorControlCore.Actions.AddAction(insertImageAction);
      this.uiCommandManager1.Commands[insertImageAction.Key].Tag = new CheckedFormatter();
      this.uiCommandManager1.CommandClick += this.uiCommandManager1_CommandClick;
      this.wysiwygEditorControlCore.FormatSelectionChanged += this.htmlEditor_FormatSelectionChanged;
      this.cbSizePicker = (UIComboBox)this.uiCommandManager1.Commands["FontSize"].Control;
      this.cbSizePicker.SelectedIndexChanged += this.cbSizePicker_SelectedIndexChanged;
      this.cbFontPicker.SelectedValueChanged += this.cbFontPicker_SelectedValueChanged;
      this.cbColorPicker.SelectedColorChanged += this.cbColorPicker_SelectedColorChanged;
      this.cbBackColor.SelectedColorChanged += this.cbBackColor_SelectedColorChanged;
      this.wysiwygEditorControlCore.Actions.AddAction(new ReturnToPreviewAction());
    }

    private void SimpleOperationWithParamsAction(string actionCommand, AbstractDataFormatter formatter) {
      this.wysiwygEditorControlCore.Actions.AddAction(new SimpleOperationWithParamsAction(actionCommand));
      this.uiCommandManager1.Commands[actionCommand].Tag = formatter;
    }

    private void AddSimpleAction(string actionCommand) {
      this.wysiwygEditorControlCore.Actions.AddAction(new SimpleOperationAction(actionCommand));
      this.uiCommandManager1.Commands[actionCommand].Tag = new CheckedFormatter();
    }

    private void AddDocumentCommandAction(string actionCommand) {
      this.wysiwygEditorControlCore.Actions.AddAction(new DocumentCommandAction(actionCommand));
      this.uiCommandManager1.Commands[actionCommand].Tag = new CheckedFormatter();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      var uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem6 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem7 = new Janus.Windows.EditControls.UIComboBoxItem();
      var resources = new System.Resources.ResourceManager(typeof(WysiwygEditorControl));
      var uiComboBoxItem8 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem9 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem10 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem11 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem12 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem13 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem14 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem15 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem16 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem17 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem18 = new Janus.Windows.EditControls.UIComboBoxItem();
      var uiComboBoxItem19 = new Janus.Windows.EditControls.UIComboBoxItem();
      this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
      this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
      this.Undo1 = new Janus.Windows.UI.CommandBars.UICommand("Undo");
      this.Redo1 = new Janus.Windows.UI.CommandBars.UICommand("Redo");
      this.separator1 = new Janus.Windows.UI.CommandBars.UICommand("separator");
      this.Cut1 = new Janus.Windows.UI.CommandBars.UICommand("Cut");
      this.Copy1 = new Janus.Windows.UI.CommandBars.UICommand("Copy");
      this.Paste1 = new Janus.Windows.UI.CommandBars.UICommand("Paste");
      this.separator3 = new Janus.Windows.UI.CommandBars.UICommand("separator");
      this.BackColor1 = new Janus.Windows.UI.CommandBars.UICommand("BackColor");
      this.cbBackColor = new Janus.Windows.EditControls.UIColorButton();
      this.separator4 = new Janus.Windows.UI.CommandBars.UICommand("separator");
      this.CreateLink1 = new Janus.Windows.UI.CommandBars.UICommand("CreateLink");
      this.InsertMediaLink1 = new Janus.Windows.UI.CommandBars.UICommand("InsertMediaLink");
      this.InsertImage1 = new Janus.Windows.UI.CommandBars.UICommand("InsertImage");
      this.uiCommandBar2 = new Janus.Windows.UI.CommandBars.UICommandBar();
      this.FontName1 = new Janus.Windows.UI.CommandBars.UICommand("FontName");
      this.cbFontPicker = new Janus.Windows.EditControls.UIFontPicker();
      this.FontSize2 = new Janus.Windows.UI.CommandBars.UICommand("FontSize");
      this.cbSizePicker = new Janus.Windows.EditControls.UIComboBox();
      this.ForeColor4 = new Janus.Windows.UI.CommandBars.UICommand("ForeColor");
      this.cbColorPicker = new Janus.Windows.EditControls.UIColorButton();
      this.separator5 = new Janus.Windows.UI.CommandBars.UICommand("separator");
      this.Bold2 = new Janus.Windows.UI.CommandBars.UICommand("Bold");
      this.Italic3 = new Janus.Windows.UI.CommandBars.UICommand("Italic");
      this.Underline3 = new Janus.Windows.UI.CommandBars.UICommand("Underline");
      this.JustifyLeft2 = new Janus.Windows.UI.CommandBars.UICommand("JustifyLeft");
      this.JustifyCenter2 = new Janus.Windows.UI.CommandBars.UICommand("JustifyCenter");
      this.JustifyRight2 = new Janus.Windows.UI.CommandBars.UICommand("JustifyRight");
      this.JustifyFull1 = new Janus.Windows.UI.CommandBars.UICommand("JustifyFull");
      this.InsertOrderedList1 = new Janus.Windows.UI.CommandBars.UICommand("InsertOrderedList");
      this.InsertUnorderedList1 = new Janus.Windows.UI.CommandBars.UICommand("InsertUnorderedList");
      this.Indent1 = new Janus.Windows.UI.CommandBars.UICommand("Indent");
      this.Outdent1 = new Janus.Windows.UI.CommandBars.UICommand("Outdent");
      FontName = new Janus.Windows.UI.CommandBars.UICommand("FontName");
      this.bold = new Janus.Windows.UI.CommandBars.UICommand("Bold");
      this.italic = new Janus.Windows.UI.CommandBars.UICommand("Italic");
      this.underline = new Janus.Windows.UI.CommandBars.UICommand("Underline");
      Cut = new Janus.Windows.UI.CommandBars.UICommand("Cut");
      this.Copy = new Janus.Windows.UI.CommandBars.UICommand("Copy");
      Paste = new Janus.Windows.UI.CommandBars.UICommand("Paste");
      this.Delete = new Janus.Windows.UI.CommandBars.UICommand("Delete");
      this.Undo = new Janus.Windows.UI.CommandBars.UICommand("Undo");
      this.Redo = new Janus.Windows.UI.CommandBars.UICommand("Redo");
      this.CreateLink = new Janus.Windows.UI.CommandBars.UICommand("CreateLink");
      this.FontSize = new Janus.Windows.UI.CommandBars.UICommand("FontSize");
      this.ForeClr = new Janus.Windows.UI.CommandBars.UICommand("ForeColor");
      this.BackClr = new Janus.Windows.UI.CommandBars.UICommand("BackColor");
      this.JustifyLeft = new Janus.Windows.UI.CommandBars.UICommand("JustifyLeft");
      this.JustifyCenter = new Janus.Windows.UI.CommandBars.UICommand("JustifyCenter");
      this.JustifyRight = new Janus.Windows.UI.CommandBars.UICommand("JustifyRight");
      this.FontIndent = new Janus.Windows.UI.CommandBars.UICommand("Indent");
      this.FontOutdent = new Janus.Windows.UI.CommandBars.UICommand("Outdent");
      this.InsertImage = new Janus.Windows.UI.CommandBars.UICommand("InsertImage");
      this.ListOrdered = new Janus.Windows.UI.CommandBars.UICommand("InsertOrderedList");
      this.ListUnordered = new Janus.Windows.UI.CommandBars.UICommand("InsertUnorderedList");
      this.SelectAll = new Janus.Windows.UI.CommandBars.UICommand("SelectAll");
      this.JustifyFull = new Janus.Windows.UI.CommandBars.UICommand("JustifyFull");
      this.separator = new Janus.Windows.UI.CommandBars.UICommand("separator");
      this.InsertMediaLink = new Janus.Windows.UI.CommandBars.UICommand("InsertMediaLink");
      this.wysiwygEditorControlCore = new ZalmeLin.HtmlEditor.CustomHtmlEditor.WysiwygEditorControlCore();
      this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.uiContextMenu1 = new Janus.Windows.UI.CommandBars.UIContextMenu();
      this.Cut2 = new Janus.Windows.UI.CommandBars.UICommand("Cut");
      Copy3 = new Janus.Windows.UI.CommandBars.UICommand("Copy");
      Paste3 = new Janus.Windows.UI.CommandBars.UICommand("Paste");
      SelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("SelectAll");
      this.imList = new System.Windows.Forms.ImageList(this.components);
      this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
      this.cbFontPick = new Janus.Windows.EditControls.UIFontPicker();
      this.cbColorPick = new Janus.Windows.EditControls.UIColorButton();
      this.cbBackCol = new Janus.Windows.EditControls.UIColorButton();
      this.cbSizePick = new Janus.Windows.EditControls.UIComboBox();
      this.Paste2 = new Janus.Windows.UI.CommandBars.UICommand("Paste");
      this.Copy2 = new Janus.Windows.UI.CommandBars.UICommand("Copy");
      this.FontSize1 = new Janus.Windows.UI.CommandBars.UICommand("FontSize");
      this.ForeColor1 = new Janus.Windows.UI.CommandBars.UICommand("ForeColor");
      this.BackColor2 = new Janus.Windows.UI.CommandBars.UICommand("BackColor");
      this.ForeColor2 = new Janus.Windows.UI.CommandBars.UICommand("ForeColor");
      this.FontSize3 = new Janus.Windows.UI.CommandBars.UICommand("FontSize");
      this.ForeColor3 = new Janus.Windows.UI.CommandBars.UICommand("ForeColor");
      this.separator2 = new Janus.Windows.UI.CommandBars.UICommand("separator");
      this.Bold1 = new Janus.Windows.UI.CommandBars.UICommand("Bold");
      this.Italic1 = new Janus.Windows.UI.CommandBars.UICommand("Italic");
      this.Underline1 = new Janus.Windows.UI.CommandBars.UICommand("Underline");
      this.Italic2 = new Janus.Windows.UI.CommandBars.UICommand("Italic");
      this.Underline2 = new Janus.Windows.UI.CommandBars.UICommand("Underline");
      this.JustifyLeft1 = new Janus.Windows.UI.CommandBars.UICommand("JustifyLeft");
      this.JustifyCenter1 = new Janus.Windows.UI.CommandBars.UICommand("JustifyCenter");
      this.JustifyRight1 = new Janus.Windows.UI.CommandBars.UICommand("JustifyRight");
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
      this.uiCommandBar1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar2)).BeginInit();
      this.uiCommandBar2.SuspendLayout();
      this.wysiwygEditorControlCore.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
      this.TopRebar1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
      this.SuspendLayout();
      // 
      // uiCommandManager1
      // 
      this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.AllowMerge = false;
      this.uiCommandManager1.BottomRebar = this.BottomRebar1;
      this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1,
            this.uiCommandBar2});
      this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            FontName,
            this.bold,
            this.italic,
            this.underline,
            Cut,
            this.Copy,
            Paste,
            this.Delete,
            this.Undo,
            this.Redo,
            this.CreateLink,
            this.FontSize,
            this.ForeClr,
            this.BackClr,
            this.JustifyLeft,
            this.JustifyCenter,
            this.JustifyRight,
            this.FontIndent,
            this.FontOutdent,
            this.InsertImage,
            this.ListOrdered,
            this.ListUnordered,
            this.SelectAll,
            this.JustifyFull,
            this.separator,
            this.InsertMediaLink});
      this.uiCommandManager1.ContainerControl = this.wysiwygEditorControlCore;
      this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu1});
      this.uiCommandManager1.Id = new System.Guid("9606bb34-026e-4556-a3d6-e021aacc0605");
      this.uiCommandManager1.ImageList = this.imList;
      this.uiCommandManager1.LeftRebar = this.LeftRebar1;
      this.uiCommandManager1.LockCommandBars = true;
      this.uiCommandManager1.RightRebar = this.RightRebar1;
      this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandManager1.ShowQuickCustomizeMenu = false;
      this.uiCommandManager1.ShowShadowUnderMenus = false;
      this.uiCommandManager1.SmallImageSize = new System.Drawing.Size(21, 20);
      this.uiCommandManager1.TopRebar = this.TopRebar1;
      // 
      // BottomRebar1
      // 
      this.BottomRebar1.CommandManager = this.uiCommandManager1;
      this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
      this.BottomRebar1.Name = "BottomRebar1";
      this.BottomRebar1.TabIndex = 0;
      // 
      // uiCommandBar1
      // 
      this.uiCommandBar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar1.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar1.CommandManager = this.uiCommandManager1;
      this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.Undo1,
            this.Redo1,
            this.separator1,
            this.Cut1,
            this.Copy1,
            this.Paste1,
            this.separator3,
            this.BackColor1,
            this.separator4,
            this.CreateLink1,
            this.InsertMediaLink1,
            this.InsertImage1});
      this.uiCommandBar1.CommandsStateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
      this.uiCommandBar1.FloatingLocation = new System.Drawing.Point(78, 142);
      this.uiCommandBar1.FloatingSize = new System.Drawing.Size(63, 22);
      this.uiCommandBar1.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.uiCommandBar1.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.uiCommandBar1.Key = "CommandBar1";
      this.uiCommandBar1.Location = new System.Drawing.Point(0, 0);
      this.uiCommandBar1.Name = "uiCommandBar1";
      this.uiCommandBar1.RowIndex = 0;
      this.uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar1.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
      this.uiCommandBar1.Size = new System.Drawing.Size(808, 30);
      this.uiCommandBar1.TabIndex = 0;
      this.uiCommandBar1.Text = "Tool Bar";
      this.uiCommandBar1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.uiCommandBar1.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
      // 
      // Undo1
      // 
      this.Undo1.Key = "Undo";
      this.Undo1.Name = "Undo1";
      // 
      // Redo1
      // 
      this.Redo1.Key = "Redo";
      this.Redo1.Name = "Redo1";
      // 
      // separator1
      // 
      this.separator1.ControlWidth = 5;
      this.separator1.Key = "separator";
      this.separator1.Name = "separator1";
      // 
      // Cut1
      // 
      this.Cut1.Key = "Cut";
      this.Cut1.Name = "Cut1";
      // 
      // Copy1
      // 
      this.Copy1.Key = "Copy";
      this.Copy1.Name = "Copy1";
      // 
      // Paste1
      // 
      this.Paste1.Key = "Paste";
      this.Paste1.Name = "Paste1";
      // 
      // separator3
      // 
      this.separator3.Key = "separator";
      this.separator3.Name = "separator3";
      // 
      // BackColor1
      // 
      this.BackColor1.Control = this.cbBackColor;
      this.BackColor1.Key = "BackColor";
      this.BackColor1.Name = "BackColor1";
      // 
      // cbBackColor
      // 
      this.cbBackColor.BackColor = System.Drawing.SystemColors.Window;
      // 
      // 
      // 
      this.cbBackColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
      this.cbBackColor.ColorPicker.MoreColorsButtonText = "";
      this.cbBackColor.ColorPicker.Name = "";
      this.cbBackColor.ColorPicker.SelectedColor = System.Drawing.Color.Transparent;
      this.cbBackColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
      this.cbBackColor.ColorPicker.TabIndex = 0;
      this.cbBackColor.FlatBorderColor = System.Drawing.Color.DarkBlue;
      this.cbBackColor.ImageReplaceableColor = System.Drawing.Color.Empty;
      this.cbBackColor.Location = new System.Drawing.Point(148, 3);
      this.cbBackColor.Name = "cbBackColor";
      this.cbBackColor.SelectedColor = System.Drawing.Color.Transparent;
      this.cbBackColor.Size = new System.Drawing.Size(40, 23);
      this.cbBackColor.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.cbBackColor.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.cbBackColor.StateStyles.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbBackColor.StateStyles.HotFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbBackColor.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbBackColor.TabIndex = 3;
      this.cbBackColor.UseColorName = false;
      this.cbBackColor.UseThemes = false;
      this.cbBackColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.cbBackColor.WordWrap = false;
      // 
      // separator4
      // 
      this.separator4.Key = "separator";
      this.separator4.Name = "separator4";
      // 
      // CreateLink1
      // 
      this.CreateLink1.Key = "CreateLink";
      this.CreateLink1.Name = "CreateLink1";
      // 
      // InsertMediaLink1
      // 
      this.InsertMediaLink1.Key = "InsertMediaLink";
      this.InsertMediaLink1.Name = "InsertMediaLink1";
      // 
      // InsertImage1
      // 
      this.InsertImage1.Key = "InsertImage";
      this.InsertImage1.Name = "InsertImage1";
      // 
      // uiCommandBar2
      // 
      this.uiCommandBar2.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar2.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar2.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar2.CommandManager = this.uiCommandManager1;
      this.uiCommandBar2.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.FontName1,
            this.FontSize2,
            this.ForeColor4,
            this.separator5,
            this.Bold2,
            this.Italic3,
            this.Underline3,
            this.JustifyLeft2,
            this.JustifyCenter2,
            this.JustifyRight2,
            this.JustifyFull1,
            this.InsertOrderedList1,
            this.InsertUnorderedList1,
            this.Indent1,
            this.Outdent1});
      this.uiCommandBar2.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.uiCommandBar2.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.uiCommandBar2.Key = "CommandBar2";
      this.uiCommandBar2.Location = new System.Drawing.Point(0, 30);
      this.uiCommandBar2.Name = "uiCommandBar2";
      this.uiCommandBar2.RowIndex = 1;
      this.uiCommandBar2.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar2.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar2.Size = new System.Drawing.Size(808, 30);
      this.uiCommandBar2.TabIndex = 1;
      this.uiCommandBar2.Text = "CommandBar2";
      this.uiCommandBar2.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
      this.uiCommandBar2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.uiCommandBar2.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
      // 
      // FontName1
      // 
      this.FontName1.Control = this.cbFontPicker;
      this.FontName1.Key = "FontName";
      this.FontName1.Name = "FontName1";
      // 
      // cbFontPicker
      // 
      this.cbFontPicker.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
      this.cbFontPicker.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cbFontPicker.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
      this.cbFontPicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.cbFontPicker.ForeColor = System.Drawing.Color.Black;
      this.cbFontPicker.HasImage = false;
      this.cbFontPicker.IncludeLiterals = false;
      this.cbFontPicker.Location = new System.Drawing.Point(1, 5);
      this.cbFontPicker.Name = "cbFontPicker";
      this.cbFontPicker.SelectedItemFormatStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
      this.cbFontPicker.SelectedItemFormatStyle.FontName = "Arial";
      this.cbFontPicker.SelectedItemFormatStyle.FontSize = 8.25F;
      this.cbFontPicker.SelectedValue = null;
      this.cbFontPicker.Size = new System.Drawing.Size(200, 20);
      this.cbFontPicker.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
      this.cbFontPicker.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(230)))));
      this.cbFontPicker.TabIndex = 0;
      this.cbFontPicker.UseThemes = false;
      this.cbFontPicker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.cbFontPicker.Paint += new System.Windows.Forms.PaintEventHandler(this.cbFontPicker_Paint);
      // 
      // FontSize2
      // 
      this.FontSize2.Control = this.cbSizePicker;
      this.FontSize2.Key = "FontSize";
      this.FontSize2.Name = "FontSize2";
      // 
      // cbSizePicker
      // 
      this.cbSizePicker.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
      this.cbSizePicker.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cbSizePicker.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
      uiComboBoxItem1.FormatStyle.Alpha = 0;
      uiComboBoxItem1.Text = "1";
      uiComboBoxItem1.Value = "1";
      uiComboBoxItem2.FormatStyle.Alpha = 0;
      uiComboBoxItem2.Text = "2";
      uiComboBoxItem2.Value = "2";
      uiComboBoxItem3.FormatStyle.Alpha = 0;
      uiComboBoxItem3.Text = "3";
      uiComboBoxItem3.Value = "3";
      uiComboBoxItem4.FormatStyle.Alpha = 0;
      uiComboBoxItem4.Text = "4";
      uiComboBoxItem4.Value = "4";
      uiComboBoxItem5.DataRow = 5;
      uiComboBoxItem5.FormatStyle.Alpha = 0;
      uiComboBoxItem5.Text = "5";
      uiComboBoxItem5.Value = "5";
      uiComboBoxItem6.DataRow = 6;
      uiComboBoxItem6.FormatStyle.Alpha = 0;
      uiComboBoxItem6.Text = "6";
      uiComboBoxItem6.Value = "6";
      uiComboBoxItem7.DataRow = 7;
      uiComboBoxItem7.FormatStyle.Alpha = 0;
      uiComboBoxItem7.Text = "7";
      uiComboBoxItem7.Value = "7 ";
      this.cbSizePicker.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2,
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5,
            uiComboBoxItem6,
            uiComboBoxItem7});
      this.cbSizePicker.Location = new System.Drawing.Point(203, 5);
      this.cbSizePicker.Name = "cbSizePicker";
      this.cbSizePicker.Size = new System.Drawing.Size(70, 20);
      this.cbSizePicker.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
      this.cbSizePicker.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(230)))));
      this.cbSizePicker.TabIndex = 1;
      this.cbSizePicker.UseThemes = false;
      this.cbSizePicker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.cbSizePicker.Paint += new System.Windows.Forms.PaintEventHandler(this.cbSizePicker_Paint);
      // 
      // ForeColor4
      // 
      this.ForeColor4.Control = this.cbColorPicker;
      this.ForeColor4.Key = "ForeColor";
      this.ForeColor4.Name = "ForeColor4";
      // 
      // cbColorPicker
      // 
      this.cbColorPicker.BackColor = System.Drawing.SystemColors.Window;
      // 
      // 
      // 
      this.cbColorPicker.ColorPicker.Location = new System.Drawing.Point(0, 0);
      this.cbColorPicker.ColorPicker.MoreColorsButtonText = "";
      this.cbColorPicker.ColorPicker.Name = "";
      this.cbColorPicker.ColorPicker.SelectedColor = System.Drawing.Color.Transparent;
      this.cbColorPicker.ColorPicker.Size = new System.Drawing.Size(100, 100);
      this.cbColorPicker.ColorPicker.TabIndex = 0;
      this.cbColorPicker.FlatBorderColor = System.Drawing.Color.DarkBlue;
      this.cbColorPicker.ImageReplaceableColor = System.Drawing.Color.Empty;
      this.cbColorPicker.Location = new System.Drawing.Point(275, 3);
      this.cbColorPicker.Name = "cbColorPicker";
      this.cbColorPicker.SelectedColor = System.Drawing.Color.Transparent;
      this.cbColorPicker.Size = new System.Drawing.Size(40, 23);
      this.cbColorPicker.StateStyles.DisabledFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.cbColorPicker.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.cbColorPicker.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      this.cbColorPicker.StateStyles.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbColorPicker.StateStyles.HotFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbColorPicker.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbColorPicker.TabIndex = 2;
      this.cbColorPicker.ToolTipText = "Choose Font Colour";
      this.cbColorPicker.UseColorName = false;
      this.cbColorPicker.UseThemes = false;
      this.cbColorPicker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.cbColorPicker.WordWrap = false;
      // 
      // separator5
      // 
      this.separator5.Key = "separator";
      this.separator5.Name = "separator5";
      this.separator5.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Transparent;
      // 
      // Bold2
      // 
      this.Bold2.Key = "Bold";
      this.Bold2.Name = "Bold2";
      // 
      // Italic3
      // 
      this.Italic3.Key = "Italic";
      this.Italic3.Name = "Italic3";
      // 
      // Underline3
      // 
      this.Underline3.Key = "Underline";
      this.Underline3.Name = "Underline3";
      // 
      // JustifyLeft2
      // 
      this.JustifyLeft2.Key = "JustifyLeft";
      this.JustifyLeft2.Name = "JustifyLeft2";
      // 
      // JustifyCenter2
      // 
      this.JustifyCenter2.Key = "JustifyCenter";
      this.JustifyCenter2.Name = "JustifyCenter2";
      // 
      // JustifyRight2
      // 
      this.JustifyRight2.Key = "JustifyRight";
      this.JustifyRight2.Name = "JustifyRight2";
      // 
      // JustifyFull1
      // 
      this.JustifyFull1.Key = "JustifyFull";
      this.JustifyFull1.Name = "JustifyFull1";
      // 
      // InsertOrderedList1
      // 
      this.InsertOrderedList1.Key = "InsertOrderedList";
      this.InsertOrderedList1.Name = "InsertOrderedList1";
      // 
      // InsertUnorderedList1
      // 
      this.InsertUnorderedList1.Key = "InsertUnorderedList";
      this.InsertUnorderedList1.Name = "InsertUnorderedList1";
      // 
      // Indent1
      // 
      this.Indent1.Key = "Indent";
      this.Indent1.Name = "Indent1";
      // 
      // Outdent1
      // 
      this.Outdent1.Key = "Outdent";
      this.Outdent1.Name = "Outdent1";
      // 
      // FontName
      // 
      FontName.CommandType = Janus.Windows.UI.CommandBars.CommandType.Control;
      FontName.Control = this.cbFontPicker;
      FontName.ControlWidth = 200;
      FontName.Key = "FontName";
      FontName.Name = "FontName";
      FontName.ToolTipText = "Choose Font";
      // 
      // bold
      // 
      this.bold.Checked = Janus.Windows.UI.InheritableBoolean.False;
      this.bold.CommandType = Janus.Windows.UI.CommandBars.CommandType.Checkbox;
      this.bold.ControlWidth = 21;
      this.bold.HotImageIndex = 0;
      this.bold.ImageIndex = 0;
      this.bold.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
      this.bold.Key = "Bold";
      this.bold.Name = "bold";
      this.bold.ToolTipText = "Bold";
      // 
      // italic
      // 
      this.italic.Checked = Janus.Windows.UI.InheritableBoolean.False;
      this.italic.CommandType = Janus.Windows.UI.CommandBars.CommandType.Checkbox;
      this.italic.ControlWidth = 21;
      this.italic.ImageIndex = 1;
      this.italic.Key = "Italic";
      this.italic.Name = "italic";
      this.italic.ToolTipText = "Italic";
      // 
      // underline
      // 
      this.underline.Checked = Janus.Windows.UI.InheritableBoolean.False;
      this.underline.CommandType = Janus.Windows.UI.CommandBars.CommandType.Checkbox;
      this.underline.ControlWidth = 21;
      this.underline.ImageIndex = 2;
      this.underline.Key = "Underline";
      this.underline.Name = "underline";
      this.underline.ToolTipText = "Underline";
      // 
      // Cut
      // 
      Cut.ImageIndex = 12;
      Cut.Key = "Cut";
      Cut.Name = "Cut";
      Cut.ToolTipText = "Cut";
      // 
      // Copy
      // 
      this.Copy.ImageIndex = 11;
      this.Copy.Key = "Copy";
      this.Copy.Name = "Copy";
      this.Copy.ToolTipText = "Copy";
      // 
      // Paste
      // 
      Paste.ImageIndex = 15;
      Paste.Key = "Paste";
      Paste.Name = "Paste";
      Paste.ToolTipText = "Paste";
      // 
      // Delete
      // 
      this.Delete.ImageIndex = 13;
      this.Delete.Key = "Delete";
      this.Delete.Name = "Delete";
      this.Delete.ToolTipText = "Delete";
      // 
      // Undo
      // 
      this.Undo.Enabled = Janus.Windows.UI.InheritableBoolean.True;
      this.Undo.ImageIndex = 19;
      this.Undo.Key = "Undo";
      this.Undo.Name = "Undo";
      this.Undo.ToolTipText = "Undo";
      // 
      // Redo
      // 
      this.Redo.Enabled = Janus.Windows.UI.InheritableBoolean.True;
      this.Redo.ImageIndex = 16;
      this.Redo.Key = "Redo";
      this.Redo.Name = "Redo";
      this.Redo.ToolTipText = "Redo";
      // 
      // CreateLink
      // 
      this.CreateLink.ImageIndex = 14;
      this.CreateLink.Key = "CreateLink";
      this.CreateLink.Name = "CreateLink";
      this.CreateLink.ToolTipText = "Add New Hyperlink";
      // 
      // FontSize
      // 
      this.FontSize.CommandType = Janus.Windows.UI.CommandBars.CommandType.Control;
      this.FontSize.Control = this.cbSizePicker;
      this.FontSize.ControlWidth = 70;
      this.FontSize.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
      this.FontSize.Key = "FontSize";
      this.FontSize.Name = "FontSize";
      this.FontSize.ToolTipText = "Choose Font Size";
      // 
      // ForeClr
      // 
      this.ForeClr.CommandType = Janus.Windows.UI.CommandBars.CommandType.Control;
      this.ForeClr.Control = this.cbColorPicker;
      this.ForeClr.ControlWidth = 40;
      this.ForeClr.Key = "ForeColor";
      this.ForeClr.Name = "ForeClr";
      // 
      // BackClr
      // 
      this.BackClr.CommandType = Janus.Windows.UI.CommandBars.CommandType.Control;
      this.BackClr.Control = this.cbBackColor;
      this.BackClr.ControlWidth = 40;
      this.BackClr.Key = "BackColor";
      this.BackClr.Name = "BackClr";
      this.BackClr.ToolTipText = "Choose Background Colour";
      // 
      // JustifyLeft
      // 
      this.JustifyLeft.ImageIndex = 20;
      this.JustifyLeft.Key = "JustifyLeft";
      this.JustifyLeft.Name = "JustifyLeft";
      this.JustifyLeft.ToolTipText = "Left Align";
      // 
      // JustifyCenter
      // 
      this.JustifyCenter.ImageIndex = 4;
      this.JustifyCenter.Key = "JustifyCenter";
      this.JustifyCenter.Name = "JustifyCenter";
      this.JustifyCenter.ToolTipText = "Center Align";
      // 
      // JustifyRight
      // 
      this.JustifyRight.ImageIndex = 3;
      this.JustifyRight.Key = "JustifyRight";
      this.JustifyRight.Name = "JustifyRight";
      this.JustifyRight.ToolTipText = "Right Align";
      // 
      // FontIndent
      // 
      this.FontIndent.ImageIndex = 6;
      this.FontIndent.Key = "Indent";
      this.FontIndent.Name = "FontIndent";
      this.FontIndent.ToolTipText = "Increase Indent";
      // 
      // FontOutdent
      // 
      this.FontOutdent.ImageIndex = 7;
      this.FontOutdent.Key = "Outdent";
      this.FontOutdent.Name = "FontOutdent";
      this.FontOutdent.ToolTipText = "Decrease Indent";
      // 
      // InsertImage
      // 
      this.InsertImage.ImageIndex = 22;
      this.InsertImage.Key = "InsertImage";
      this.InsertImage.Name = "InsertImage";
      this.InsertImage.ToolTipText = "Add New Image";
      // 
      // ListOrdered
      // 
      this.ListOrdered.ImageIndex = 8;
      this.ListOrdered.Key = "InsertOrderedList";
      this.ListOrdered.Name = "ListOrdered";
      this.ListOrdered.ToolTipText = "Numbered List";
      // 
      // ListUnordered
      // 
      this.ListUnordered.ImageIndex = 9;
      this.ListUnordered.Key = "InsertUnorderedList";
      this.ListUnordered.Name = "ListUnordered";
      this.ListUnordered.ToolTipText = "Bulleted List";
      // 
      // SelectAll
      // 
      this.SelectAll.ImageIndex = 17;
      this.SelectAll.Key = "SelectAll";
      this.SelectAll.Name = "SelectAll";
      this.SelectAll.Text = "Select All";
      // 
      // JustifyFull
      // 
      this.JustifyFull.ImageIndex = 5;
      this.JustifyFull.Key = "JustifyFull";
      this.JustifyFull.Name = "JustifyFull";
      this.JustifyFull.ToolTipText = "Justify Align";
      // 
      // separator
      // 
      this.separator.CommandType = Janus.Windows.UI.CommandBars.CommandType.SeparatorItem;
      this.separator.ControlWidth = 5;
      this.separator.Key = "separator";
      this.separator.Name = "separator";
      this.separator.StateStyles.FormatStyle.Alpha = 1;
      this.separator.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
      this.separator.Visible = Janus.Windows.UI.InheritableBoolean.True;
      // 
      // InsertMediaLink
      // 
      this.InsertMediaLink.ImageIndex = 23;
      this.InsertMediaLink.Key = "InsertMediaLink";
      this.InsertMediaLink.Name = "InsertMediaLink";
      this.InsertMediaLink.ToolTipText = "Add Media File Link";
      // 
      // wysiwygEditorControlCore
      // 
      this.wysiwygEditorControlCore.BorderSize = 0;
      this.wysiwygEditorControlCore.Controls.Add(this.TopRebar1);
      this.wysiwygEditorControlCore.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wysiwygEditorControlCore.HtmlEditorConfiguration = null;
      this.wysiwygEditorControlCore.InnerText = null;
      this.wysiwygEditorControlCore.Location = new System.Drawing.Point(0, 0);
      this.wysiwygEditorControlCore.Name = "wysiwygEditorControlCore";
      this.wysiwygEditorControlCore.OriginalHtml = "";
      this.wysiwygEditorControlCore.PrevHtml = "";
      this.wysiwygEditorControlCore.Size = new System.Drawing.Size(808, 384);
      this.wysiwygEditorControlCore.TabIndex = 5;
      this.wysiwygEditorControlCore.NeedContextMenuShow += new System.Windows.Forms.MouseEventHandler(this.htmlEditorControl1_NeedContextMenuShow);
      this.wysiwygEditorControlCore.Load += new System.EventHandler(this.htmlEditorControl1_Load);
      // 
      // TopRebar1
      // 
      this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1,
            this.uiCommandBar2});
      this.TopRebar1.CommandManager = this.uiCommandManager1;
      this.TopRebar1.Controls.Add(this.uiCommandBar1);
      this.TopRebar1.Controls.Add(this.uiCommandBar2);
      this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.TopRebar1.Location = new System.Drawing.Point(0, 0);
      this.TopRebar1.Name = "TopRebar1";
      this.TopRebar1.Size = new System.Drawing.Size(808, 60);
      this.TopRebar1.TabIndex = 1;
      // 
      // uiContextMenu1
      // 
      this.uiContextMenu1.CommandManager = this.uiCommandManager1;
      this.uiContextMenu1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.Cut2,
            Copy3,
            Paste3,
            SelectAll1});
      this.uiContextMenu1.Key = "ContextMenu1";
      this.uiContextMenu1.Popup += new System.EventHandler(this.uiContextMenu1_Popup);
      // 
      // Cut2
      // 
      this.Cut2.Key = "Cut";
      this.Cut2.Name = "Cut2";
      this.Cut2.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
      this.Cut2.Text = "Cut";
      // 
      // Copy3
      // 
      Copy3.Key = "Copy";
      Copy3.Name = "Copy3";
      Copy3.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
      Copy3.Text = "Copy";
      // 
      // Paste3
      // 
      Paste3.Key = "Paste";
      Paste3.Name = "Paste3";
      Paste3.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
      Paste3.Text = "Paste";
      // 
      // SelectAll1
      // 
      SelectAll1.Key = "SelectAll";
      SelectAll1.Name = "SelectAll1";
      SelectAll1.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
      // 
      // imList
      // 
      this.imList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imList.ImageSize = new System.Drawing.Size(21, 20);
      this.imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
      this.imList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      // 
      // LeftRebar1
      // 
      this.LeftRebar1.CommandManager = this.uiCommandManager1;
      this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
      this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
      this.LeftRebar1.Name = "LeftRebar1";
      this.LeftRebar1.TabIndex = 0;
      // 
      // RightRebar1
      // 
      this.RightRebar1.CommandManager = this.uiCommandManager1;
      this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
      this.RightRebar1.Location = new System.Drawing.Point(0, 0);
      this.RightRebar1.Name = "RightRebar1";
      this.RightRebar1.TabIndex = 0;
      // 
      // cbFontPick
      // 
      this.cbFontPick.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
      this.cbFontPick.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cbFontPick.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
      this.cbFontPick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.cbFontPick.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cbFontPick.HasImage = false;
      this.cbFontPick.HasText = false;
      this.cbFontPick.IncludeLiterals = false;
      this.cbFontPick.Location = new System.Drawing.Point(152, 6);
      this.cbFontPick.Name = "cbFontPick";
      this.cbFontPick.SelectedValue = null;
      this.cbFontPick.Size = new System.Drawing.Size(100, 20);
      this.cbFontPick.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
      this.cbFontPick.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(230)))));
      this.cbFontPick.TabIndex = 24;
      this.cbFontPick.Tag = "FontName";
      // 
      // cbColorPick
      // 
      this.cbColorPick.BackColor = System.Drawing.SystemColors.Window;
      // 
      // 
      // 
      this.cbColorPick.ColorPicker.Location = new System.Drawing.Point(0, 0);
      this.cbColorPick.ColorPicker.MoreColorsButtonText = "";
      this.cbColorPick.ColorPicker.Name = "";
      this.cbColorPick.ColorPicker.SelectedColor = System.Drawing.Color.Transparent;
      this.cbColorPick.ColorPicker.Size = new System.Drawing.Size(100, 100);
      this.cbColorPick.ColorPicker.TabIndex = 0;
      this.cbColorPick.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(226)))));
      this.cbColorPick.ImageReplaceableColor = System.Drawing.Color.Empty;
      this.cbColorPick.Location = new System.Drawing.Point(616, 3);
      this.cbColorPick.Name = "cbColorPick";
      this.cbColorPick.SelectedColor = System.Drawing.Color.Transparent;
      this.cbColorPick.Size = new System.Drawing.Size(40, 23);
      this.cbColorPick.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
      this.cbColorPick.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(230)))));
      this.cbColorPick.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbColorPick.TabIndex = 30;
      this.cbColorPick.Tag = "ForeColor";
      this.cbColorPick.UseColorName = false;
      this.cbColorPick.UseThemes = false;
      this.cbColorPick.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.cbColorPick.WordWrap = false;
      // 
      // cbBackCol
      // 
      this.cbBackCol.BackColor = System.Drawing.SystemColors.Window;
      // 
      // 
      // 
      this.cbBackCol.ColorPicker.Location = new System.Drawing.Point(0, 0);
      this.cbBackCol.ColorPicker.MoreColorsButtonText = "";
      this.cbBackCol.ColorPicker.Name = "";
      this.cbBackCol.ColorPicker.SelectedColor = System.Drawing.Color.Transparent;
      this.cbBackCol.ColorPicker.Size = new System.Drawing.Size(100, 100);
      this.cbBackCol.ColorPicker.TabIndex = 0;
      this.cbBackCol.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(226)))));
      this.cbBackCol.ImageReplaceableColor = System.Drawing.Color.Empty;
      this.cbBackCol.Location = new System.Drawing.Point(661, 3);
      this.cbBackCol.Name = "cbBackCol";
      this.cbBackCol.SelectedColor = System.Drawing.Color.Transparent;
      this.cbBackCol.Size = new System.Drawing.Size(40, 23);
      this.cbBackCol.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
      this.cbBackCol.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(230)))));
      this.cbBackCol.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
      this.cbBackCol.TabIndex = 29;
      this.cbBackCol.Tag = "BackColor";
      this.cbBackCol.UseColorName = false;
      this.cbBackCol.UseThemes = false;
      this.cbBackCol.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.cbBackCol.WordWrap = false;
      // 
      // cbSizePick
      // 
      this.cbSizePick.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
      this.cbSizePick.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.cbSizePick.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
      uiComboBoxItem8.FormatStyle.Alpha = 0;
      uiComboBoxItem8.Text = "3";
      uiComboBoxItem8.Value = 3;
      uiComboBoxItem9.DataRow = 5;
      uiComboBoxItem9.FormatStyle.Alpha = 0;
      uiComboBoxItem9.Text = "5";
      uiComboBoxItem9.Value = 5;
      uiComboBoxItem10.DataRow = 6;
      uiComboBoxItem10.FormatStyle.Alpha = 0;
      uiComboBoxItem10.Text = "6";
      uiComboBoxItem10.Value = 6;
      uiComboBoxItem11.DataRow = 7;
      uiComboBoxItem11.FormatStyle.Alpha = 0;
      uiComboBoxItem11.Text = "7";
      uiComboBoxItem11.Value = 7;
      uiComboBoxItem12.DataRow = 8;
      uiComboBoxItem12.FormatStyle.Alpha = 0;
      uiComboBoxItem12.Text = "8";
      uiComboBoxItem12.Value = 8;
      uiComboBoxItem13.DataRow = 9;
      uiComboBoxItem13.FormatStyle.Alpha = 0;
      uiComboBoxItem13.Text = "9";
      uiComboBoxItem13.Value = 9;
      uiComboBoxItem14.DataRow = 11;
      uiComboBoxItem14.FormatStyle.Alpha = 0;
      uiComboBoxItem14.Text = "10";
      uiComboBoxItem14.Value = 11;
      uiComboBoxItem15.DataRow = 12;
      uiComboBoxItem15.FormatStyle.Alpha = 0;
      uiComboBoxItem15.Text = "12";
      uiComboBoxItem15.Value = 12;
      uiComboBoxItem16.DataRow = 14;
      uiComboBoxItem16.FormatStyle.Alpha = 0;
      uiComboBoxItem16.Text = "14";
      uiComboBoxItem16.Value = 14;
      uiComboBoxItem17.DataRow = 16;
      uiComboBoxItem17.FormatStyle.Alpha = 0;
      uiComboBoxItem17.Text = "16";
      uiComboBoxItem17.Value = 16;
      uiComboBoxItem18.DataRow = 18;
      uiComboBoxItem18.FormatStyle.Alpha = 0;
      uiComboBoxItem18.Text = "18";
      uiComboBoxItem18.Value = 18;
      uiComboBoxItem19.DataRow = 20;
      uiComboBoxItem19.FormatStyle.Alpha = 0;
      uiComboBoxItem19.Text = "20";
      uiComboBoxItem19.Value = 20;
      var uiComboBoxItem20 = new Janus.Windows.EditControls.UIComboBoxItem();
      uiComboBoxItem20.DataRow = 22;
      uiComboBoxItem20.FormatStyle.Alpha = 0;
      uiComboBoxItem20.Text = "22";
      uiComboBoxItem20.Value = 22;
      var uiComboBoxItem21 = new Janus.Windows.EditControls.UIComboBoxItem();
      uiComboBoxItem21.DataRow = 24;
      uiComboBoxItem21.FormatStyle.Alpha = 0;
      uiComboBoxItem21.Text = "24";
      uiComboBoxItem21.Value = 24;
      var uiComboBoxItem22 = new Janus.Windows.EditControls.UIComboBoxItem();
      uiComboBoxItem22.DataRow = 28;
      uiComboBoxItem22.FormatStyle.Alpha = 0;
      uiComboBoxItem22.Text = "28";
      uiComboBoxItem22.Value = 28;
      var uiComboBoxItem23 = new Janus.Windows.EditControls.UIComboBoxItem();
      uiComboBoxItem23.DataRow = 36;
      uiComboBoxItem23.FormatStyle.Alpha = 0;
      uiComboBoxItem23.Text = "36";
      uiComboBoxItem23.Value = 36;
      var uiComboBoxItem24 = new Janus.Windows.EditControls.UIComboBoxItem();
      uiComboBoxItem24.DataRow = 48;
      uiComboBoxItem24.FormatStyle.Alpha = 0;
      uiComboBoxItem24.Text = "48";
      uiComboBoxItem24.Value = 48;
      var uiComboBoxItem25 = new Janus.Windows.EditControls.UIComboBoxItem();
      uiComboBoxItem25.DataRow = 72;
      uiComboBoxItem25.FormatStyle.Alpha = 0;
      uiComboBoxItem25.Text = "72";
      uiComboBoxItem25.Value = 72;
      this.cbSizePick.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem8,
            uiComboBoxItem9,
            uiComboBoxItem10,
            uiComboBoxItem11,
            uiComboBoxItem12,
            uiComboBoxItem13,
            uiComboBoxItem14,
            uiComboBoxItem15,
            uiComboBoxItem16,
            uiComboBoxItem17,
            uiComboBoxItem18,
            uiComboBoxItem19,
            uiComboBoxItem20,
            uiComboBoxItem21,
            uiComboBoxItem22,
            uiComboBoxItem23,
            uiComboBoxItem24,
            uiComboBoxItem25});
      this.cbSizePick.Location = new System.Drawing.Point(256, 6);
      this.cbSizePick.Name = "cbSizePick";
      this.cbSizePick.Size = new System.Drawing.Size(48, 20);
      this.cbSizePick.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
      this.cbSizePick.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(178)))), ((int)(((byte)(230)))));
      this.cbSizePick.TabIndex = 25;
      this.cbSizePick.Tag = "FontSize";
      // 
      // Paste2
      // 
      this.Paste2.Key = "Paste";
      this.Paste2.Name = "Paste2";
      // 
      // Copy2
      // 
      Copy2.Key = "Copy";
      Copy2.Name = "Copy2";
      // 
      // FontSize1
      // 
      this.FontSize1.Key = "FontSize";
      this.FontSize1.Name = "FontSize1";
      // 
      // ForeColor1
      // 
      this.ForeColor1.Key = "ForeColor";
      this.ForeColor1.Name = "ForeColor1";
      // 
      // BackColor2
      // 
      this.BackColor2.Key = "BackColor";
      this.BackColor2.Name = "BackColor2";
      // 
      // ForeColor2
      // 
      this.ForeColor2.Key = "ForeColor";
      this.ForeColor2.Name = "ForeColor2";
      // 
      // FontSize3
      // 
      this.FontSize3.Key = "FontSize";
      this.FontSize3.Name = "FontSize3";
      // 
      // ForeColor3
      // 
      this.ForeColor3.Key = "ForeColor";
      this.ForeColor3.Name = "ForeColor3";
      // 
      // separator2
      // 
      this.separator2.Key = "separator";
      this.separator2.Name = "separator2";
      // 
      // Bold1
      // 
      this.Bold1.Key = "Bold";
      this.Bold1.Name = "Bold1";
      // 
      // Italic1
      // 
      this.Italic1.Key = "Italic";
      this.Italic1.Name = "Italic1";
      // 
      // Underline1
      // 
      this.Underline1.Key = "Underline";
      this.Underline1.Name = "Underline1";
      // 
      // Italic2
      // 
      this.Italic2.Key = "Italic";
      this.Italic2.Name = "Italic2";
      // 
      // Underline2
      // 
      this.Underline2.Key = "Underline";
      this.Underline2.Name = "Underline2";
      // 
      // JustifyLeft1
      // 
      this.JustifyLeft1.Key = "JustifyLeft";
      this.JustifyLeft1.Name = "JustifyLeft1";
      // 
      // JustifyCenter1
      // 
      this.JustifyCenter1.Key = "JustifyCenter";
      this.JustifyCenter1.Name = "JustifyCenter1";
      // 
      // JustifyRight1
      // 
      this.JustifyRight1.Key = "JustifyRight";
      this.JustifyRight1.Name = "JustifyRight1";
      // 
      // WysiwygEditorControl
      // 
      this.Controls.Add(this.wysiwygEditorControlCore);
      this.Name = "WysiwygEditorControl";
      this.Size = new System.Drawing.Size(808, 384);
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
      this.uiCommandBar1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar2)).EndInit();
      this.uiCommandBar2.ResumeLayout(false);
      this.wysiwygEditorControlCore.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
      this.TopRebar1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private void uiCommandManager1_CommandClick(object sender, CommandEventArgs e) {
      this.wysiwygEditorControlCore.Focus();
      this.wysiwygEditorControlCore.ExecuteCommand(e.Command.Key, null);
      this.wysiwygEditorControlCore.Focus();
    }

    private void cbFontPicker_SelectedValueChanged(object sender, EventArgs e) {
      wysiwygEditorControlCore.Focus();
      this.wysiwygEditorControlCore.ExecuteCommand(FontName.Key, ((System.Drawing.FontFamily)this.cbFontPicker.SelectedValue).Name);
    }

    private void cbSizePicker_SelectedIndexChanged(object sender, EventArgs e) {
      this.wysiwygEditorControlCore.Focus();
      this.wysiwygEditorControlCore.ExecuteCommand(FontSize.Key, this.cbSizePicker.SelectedValue);
    }

    private void cbColorPicker_SelectedColorChanged(object sender, EventArgs e) {
      this.wysiwygEditorControlCore.Focus();
      /// Style.RRGGBB / argb
      var color = Color.FromArgb(0, cbColorPicker.SelectedColor.B, cbColorPicker.SelectedColor.G, cbColorPicker.SelectedColor.R);
      int rGB = color.ToArgb();
      this.wysiwygEditorControlCore.ExecuteCommand("ForeColor", rGB);
    }

    private void cbBackColor_SelectedColorChanged(object sender, EventArgs e) {
      this.wysiwygEditorControlCore.Focus();
      /// Style.RRGGBB / argb
      var color = Color.FromArgb(0, cbBackColor.SelectedColor.B, cbBackColor.SelectedColor.G, cbBackColor.SelectedColor.R);
      int rGB = color.ToArgb();
      this.wysiwygEditorControlCore.ExecuteCommand("BackColor", rGB);
    }

    private UICommand GetUiCommandByKey(string command) {
      if (this.uiCommandManager1.Commands.Contains(command)) {
        return this.uiCommandManager1.Commands[command];
      }
      return null;
    }

    private void htmlEditor_FormatSelectionChanged(object sender, FormatSelectionChangedEventArgs e) {
      this.cbSizePicker.SelectedIndexChanged -= new EventHandler(this.cbSizePicker_SelectedIndexChanged);
      this.cbFontPicker.SelectedValueChanged -= new EventHandler(this.cbFontPicker_SelectedValueChanged);
      this.cbColorPicker.SelectedColorChanged -= new EventHandler(this.cbColorPicker_SelectedColorChanged);
      this.cbBackColor.SelectedColorChanged -= new EventHandler(this.cbBackColor_SelectedColorChanged);
      var command = this.GetUiCommandByKey(e.Action.Key);
      if (command != null && command.Tag != null) {
        ((AbstractDataFormatter)command.Tag).UpdateCommand(e, command);
      }
      this.cbSizePicker.SelectedIndexChanged += new EventHandler(this.cbSizePicker_SelectedIndexChanged);
      this.cbFontPicker.SelectedValueChanged += new EventHandler(this.cbFontPicker_SelectedValueChanged);
      this.cbColorPicker.SelectedColorChanged += new EventHandler(this.cbColorPicker_SelectedColorChanged);
      this.cbBackColor.SelectedColorChanged += new EventHandler(this.cbBackColor_SelectedColorChanged);
    }

    private void cbSizePicker_Paint(object sender, PaintEventArgs e) {
      this.cbSizePicker.UseThemes = false;
      this.cbSizePicker.VisualStyle = VisualStyle.Office2007;
      this.cbSizePicker.StateStyles.FormatStyle.BackColor = Color.FromArgb(221, 236, 254);
      this.cbSizePicker.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(143, 178, 230);
    }

    private void cbFontPicker_Paint(object sender, PaintEventArgs e) {
      this.cbFontPicker.UseThemes = false;
      this.cbFontPicker.VisualStyle = VisualStyle.Office2007;
      this.cbFontPicker.StateStyles.FormatStyle.BackColor = Color.FromArgb(221, 236, 254);
      this.cbFontPicker.StateStyles.FormatStyle.BackColorGradient = Color.FromArgb(143, 178, 230);
    }

    public string BodyHtml {
      get { return this.wysiwygEditorControlCore.BodyHtml; }
      set { this.wysiwygEditorControlCore.BodyHtml = value; }
    }

    public void FocusedEditor() {
      this.wysiwygEditorControlCore.Focus();
    }

    private void htmlEditorControl1_NeedContextMenuShow(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.uiContextMenu1.Show(wysiwygEditorControlCore);
    }

    private void htmlEditorControl1_Load(object sender, EventArgs e) {
      this.wysiwygEditorControlCore.Focus();
    }

    #region ICommandManagerOwner
    [Browsable(false)]
    public HtmlEditorConfiguration HtmlEditorConfiguration {
      get { return this.wysiwygEditorControlCore.HtmlEditorConfiguration; }
      set { this.wysiwygEditorControlCore.HtmlEditorConfiguration = value; }
    }

    public UICommandManager GetCommandManager() {
      return this.uiCommandManager1;
    }


    public void UpdateMenu() {
      this.Copy.Enabled = this.wysiwygEditorControlCore.AllowCopy() ? InheritableBoolean.True : InheritableBoolean.False;
      this.Cut.Enabled = this.wysiwygEditorControlCore.AllowCut() ? InheritableBoolean.True : InheritableBoolean.False;
      this.Paste.Enabled = this.wysiwygEditorControlCore.AllowPaste() ? InheritableBoolean.True : InheritableBoolean.False;
      this.SelectAll.Enabled = this.wysiwygEditorControlCore.AllowSelectAll() ? InheritableBoolean.True : InheritableBoolean.False;
    }

    public void ExecuteCommand(UICommand command) {
      this.wysiwygEditorControlCore.ExecuteCommand(command.Key, null);
    }
    #endregion

		private void uiContextMenu1_Popup(object sender, EventArgs e) {
			this.UpdateMenu();
		}    
  }
}
