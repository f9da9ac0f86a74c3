/*
 * A user control that edits one HTML body in two tabs: a WYSIWYG editor and a syntax-highlighted
 * source editor. Switching tabs copies the content from one editor into the other. HtmlText reads
 * from the active tab and passes the text through PrepareHtml. That step checks well-formed XHTML
 * when no configuration is set, and otherwise rewrites media references. The Cut, Copy, Paste and
 * Select All commands and the context menu act only on the source editor, and their enabled states
 * are refreshed each time the menu pops up.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Exceptions;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.HtmlEditor.CustomHtmlEditor;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using NLog;

namespace ZalmeLin.HtmlEditor {
	/// <summary>
	/// ICommandManagerOwner lets a host reach the command manager, refresh command states through
	/// UpdateMenu and run commands through ExecuteCommand.
	/// </summary>
	public class HtmlEditorControl : UserControl, ICommandManagerOwner {
		#region Constructor(s).

		public HtmlEditorControl() {			
			InitializeComponent();
		}

		#endregion
		
		#region Private Fields
		
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(HtmlEditorControl));
		
		private System.ComponentModel.IContainer components;
		private UITab tabHtmlEditor;
		private UITabPage tpWysiwygEditor;
		private PanelWithBorder pnlHtmlEditorPlace;
		private UITabPage tpHtmlSource;
		private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu1;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private ZalmeLin.HtmlEditor.CustomHtmlEditor.WysiwygEditorControl wysiwygEditorControl;
		private QWhale.Syntax.Parser parserHTMLScheme;
		private QWhale.Editor.SyntaxEdit syntaxEditHtml;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommand Cut;
		private Janus.Windows.UI.CommandBars.UICommand Cut1;
		private Janus.Windows.UI.CommandBars.UICommand Copy;
		private Janus.Windows.UI.CommandBars.UICommand Paste;
		private Janus.Windows.UI.CommandBars.UICommand Copy1;
		private Janus.Windows.UI.CommandBars.UICommand Paste1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private System.Windows.Forms.ImageList imList;
		private Janus.Windows.UI.CommandBars.UICommand SelectAll;
		private Janus.Windows.UI.CommandBars.UICommand SelectAll1;
		
		#endregion Private Fields
		
		#region Dispose

		/// <summary>
		/// The components container owns syntaxEditHtml, uiCommandManager1 and imList, because they
		/// were constructed with it, so disposing it releases them. The base call disposes the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HtmlEditorControl));
            this.tabHtmlEditor = new Janus.Windows.UI.Tab.UITab();
            this.tpWysiwygEditor = new Janus.Windows.UI.Tab.UITabPage();
            this.pnlHtmlEditorPlace = new ZalmeLin.Framework.Components.PanelWithBorder();
            this.wysiwygEditorControl = new ZalmeLin.HtmlEditor.CustomHtmlEditor.WysiwygEditorControl();
            this.tpHtmlSource = new Janus.Windows.UI.Tab.UITabPage();
            this.syntaxEditHtml = new QWhale.Editor.SyntaxEdit(this.components);
            this.parserHTMLScheme = new QWhale.Syntax.Parser();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.uiContextMenu1 = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.Cut = new Janus.Windows.UI.CommandBars.UICommand("Cut");
            this.Cut1 = new Janus.Windows.UI.CommandBars.UICommand("Cut");
            this.Copy = new Janus.Windows.UI.CommandBars.UICommand("Copy");
            this.Paste = new Janus.Windows.UI.CommandBars.UICommand("Paste");
            this.Copy1 = new Janus.Windows.UI.CommandBars.UICommand("Copy");
            this.Paste1 = new Janus.Windows.UI.CommandBars.UICommand("Paste");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.imList = new System.Windows.Forms.ImageList(this.components);
            this.SelectAll = new Janus.Windows.UI.CommandBars.UICommand("SelectAll");
            this.SelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("SelectAll");
            ((System.ComponentModel.ISupportInitialize)(this.tabHtmlEditor)).BeginInit();
            this.tabHtmlEditor.SuspendLayout();
            this.tpWysiwygEditor.SuspendLayout();
            this.pnlHtmlEditorPlace.SuspendLayout();
            this.tpHtmlSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabHtmlEditor
            // 
            this.tabHtmlEditor.Controls.Add(this.tpWysiwygEditor);
            this.tabHtmlEditor.Controls.Add(this.tpHtmlSource);
            this.tabHtmlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHtmlEditor.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(205)))), ((int)(((byte)(234)))));
            this.tabHtmlEditor.FocusOnClick = false;
            this.tabHtmlEditor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabHtmlEditor.Location = new System.Drawing.Point(0, 0);
            this.tabHtmlEditor.Name = "tabHtmlEditor";
            this.tabHtmlEditor.Size = new System.Drawing.Size(800, 288);
            this.tabHtmlEditor.TabIndex = 19;
            this.tabHtmlEditor.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.tpWysiwygEditor,
            this.tpHtmlSource});
            this.tabHtmlEditor.TabsStateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(170)))), ((int)(((byte)(208)))));
            this.tabHtmlEditor.TabsStateStyles.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.tabHtmlEditor.TabsStateStyles.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            this.tabHtmlEditor.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.White;
            this.tabHtmlEditor.TabsStateStyles.SelectedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(194)))), ((int)(((byte)(222)))));
            this.tabHtmlEditor.TabsStateStyles.SelectedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.tabHtmlEditor.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
            this.tabHtmlEditor.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.tabHtmlEditor.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(53)))), ((int)(((byte)(64)))));
            this.tabHtmlEditor.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Bottom;
            this.tabHtmlEditor.TabStripFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(170)))), ((int)(((byte)(208)))));
            this.tabHtmlEditor.UseThemes = false;
            this.tabHtmlEditor.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Default;
            this.tabHtmlEditor.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.tabHtmlEditor_SelectedTabChanged);
            // 
            // tpWysiwygEditor
            // 
            this.tpWysiwygEditor.Controls.Add(this.pnlHtmlEditorPlace);
            this.tpWysiwygEditor.Image = ((System.Drawing.Image)(resources.GetObject("tpWysiwygEditor.Image")));
            this.tpWysiwygEditor.Location = new System.Drawing.Point(1, 1);
            this.tpWysiwygEditor.Name = "tpWysiwygEditor";
            this.tpWysiwygEditor.Size = new System.Drawing.Size(798, 264);
            this.tpWysiwygEditor.TabIndex = 0;
            this.tpWysiwygEditor.Text = "Edit";
            // 
            // pnlHtmlEditorPlace
            // 
            this.pnlHtmlEditorPlace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(180)))), ((int)(((byte)(226)))));
            this.pnlHtmlEditorPlace.Controls.Add(this.wysiwygEditorControl);
            this.pnlHtmlEditorPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHtmlEditorPlace.Location = new System.Drawing.Point(0, 0);
            this.pnlHtmlEditorPlace.Name = "pnlHtmlEditorPlace";
            this.pnlHtmlEditorPlace.Size = new System.Drawing.Size(798, 264);
            this.pnlHtmlEditorPlace.TabIndex = 0;
            // 
            // wysiwygEditorControl
            // 
            this.wysiwygEditorControl.BodyHtml = "";
            this.wysiwygEditorControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.wysiwygEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wysiwygEditorControl.Location = new System.Drawing.Point(0, 0);
            this.wysiwygEditorControl.Name = "wysiwygEditorControl";
            this.wysiwygEditorControl.Size = new System.Drawing.Size(798, 264);
            this.wysiwygEditorControl.TabIndex = 1;
            // 
            // tpHtmlSource
            // 
            this.tpHtmlSource.Controls.Add(this.syntaxEditHtml);
            this.tpHtmlSource.Image = ((System.Drawing.Image)(resources.GetObject("tpHtmlSource.Image")));
            this.tpHtmlSource.Location = new System.Drawing.Point(1, 1);
            this.tpHtmlSource.Name = "tpHtmlSource";
            this.tpHtmlSource.Size = new System.Drawing.Size(798, 264);
            this.tpHtmlSource.TabIndex = 1;
            this.tpHtmlSource.Text = "HTML";
            this.tpHtmlSource.Visible = false;
            // 
            // syntaxEditHtml
            // 
            this.syntaxEditHtml.BackColor = System.Drawing.SystemColors.Window;
            this.syntaxEditHtml.BorderStyle = QWhale.Editor.EditBorderStyle.None;
            this.syntaxEditHtml.Braces.BracesOptions = QWhale.Editor.BracesOptions.ShowHighlightBraces;
            this.uiCommandManager1.SetContextMenu(this.syntaxEditHtml, this.uiContextMenu1);
            this.syntaxEditHtml.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.syntaxEditHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditHtml.Font = new System.Drawing.Font("Courier New", 10F);
            this.syntaxEditHtml.Gutter.LineNumbersAlignment = System.Drawing.StringAlignment.Far;
            this.syntaxEditHtml.Gutter.Options = (((QWhale.Editor.GutterOptions.ShowLineNumbers | QWhale.Editor.GutterOptions.ShowBookmarks) 
            | QWhale.Editor.GutterOptions.AllowBookmarkDrag) 
            | QWhale.Editor.GutterOptions.AllowBookmarkDrop);
            this.syntaxEditHtml.Gutter.Visible = false;
            this.syntaxEditHtml.HyperText.HighlightUrls = true;
            this.syntaxEditHtml.Lexer = this.parserHTMLScheme;
            this.syntaxEditHtml.Location = new System.Drawing.Point(0, 0);
            this.syntaxEditHtml.Margin.AllowDrag = true;
            this.syntaxEditHtml.Margin.ShowHints = true;
            this.syntaxEditHtml.Margin.Visible = false;
            this.syntaxEditHtml.Name = "syntaxEditHtml";
            this.syntaxEditHtml.Pages.DefaultPage.Footer.Font = new System.Drawing.Font("Courier New", 10F);
            this.syntaxEditHtml.Pages.DefaultPage.Header.Font = new System.Drawing.Font("Courier New", 10F);
            this.syntaxEditHtml.Size = new System.Drawing.Size(798, 264);
            this.syntaxEditHtml.Spelling.CheckSpelling = true;
            this.syntaxEditHtml.TabIndex = 0;
            this.syntaxEditHtml.Text = "";
            this.syntaxEditHtml.WordWrap = true;
            // 
            // parserHTMLScheme
            // 
            this.parserHTMLScheme.DefaultState = 0;
            this.parserHTMLScheme.XmlScheme = ((string)(resources.GetObject("parserHTMLScheme.XmlScheme")));
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.Cut,
            this.Copy,
            this.Paste,
            this.SelectAll});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu1});
            this.uiCommandManager1.Id = new System.Guid("ec4ebfeb-35c8-4e8f-8fc0-0e1e64c19a8a");
            this.uiCommandManager1.ImageList = this.imList;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            // 
            // uiContextMenu1
            // 
            this.uiContextMenu1.CommandManager = this.uiCommandManager1;
            this.uiContextMenu1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.Cut1,
            this.Copy1,
            this.Paste1,
            this.SelectAll1,
            this.Separator1});
            this.uiContextMenu1.Key = "ContextMenu1";
            this.uiContextMenu1.Popup += new System.EventHandler(this.uiContextMenu1_Popup);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(800, 0);
            this.TopRebar1.TabIndex = 20;
            // 
            // Cut
            // 
            this.Cut.ImageIndex = 1;
            this.Cut.Key = "Cut";
            this.Cut.Name = "Cut";
            this.Cut.Shortcut = System.Windows.Forms.Shortcut.None;
            this.Cut.Text = "Cut";
            this.Cut.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.Cut_Click);
            // 
            // Cut1
            // 
            this.Cut1.Key = "Cut";
            this.Cut1.Name = "Cut1";
            this.Cut1.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            // 
            // Copy
            // 
            this.Copy.ImageIndex = 0;
            this.Copy.Key = "Copy";
            this.Copy.Name = "Copy";
            this.Copy.Shortcut = System.Windows.Forms.Shortcut.None;
            this.Copy.Text = "Copy";
            this.Copy.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.Copy_Click);
            // 
            // Paste
            // 
            this.Paste.ImageIndex = 3;
            this.Paste.Key = "Paste";
            this.Paste.Name = "Paste";
            this.Paste.Shortcut = System.Windows.Forms.Shortcut.None;
            this.Paste.Text = "Paste";
            this.Paste.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.Paste_Click);
            // 
            // Copy1
            // 
            this.Copy1.Key = "Copy";
            this.Copy1.Name = "Copy1";
            this.Copy1.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            // 
            // Paste1
            // 
            this.Paste1.Key = "Paste";
            this.Paste1.Name = "Paste1";
            this.Paste1.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // imList
            // 
            this.imList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imList.ImageSize = new System.Drawing.Size(21, 20);
            this.imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
            this.imList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
            // 
            // SelectAll
            // 
            this.SelectAll.ImageIndex = 4;
            this.SelectAll.Key = "SelectAll";
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.Text = "Select All";
            this.SelectAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.SelectAll_Click);
            // 
            // SelectAll1
            // 
            this.SelectAll1.Key = "SelectAll";
            this.SelectAll1.Name = "SelectAll1";
            this.SelectAll1.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            // 
            // HtmlEditorControl
            // 
            this.Controls.Add(this.tabHtmlEditor);
            this.Name = "HtmlEditorControl";
            this.Size = new System.Drawing.Size(800, 288);
            ((System.ComponentModel.ISupportInitialize)(this.tabHtmlEditor)).EndInit();
            this.tabHtmlEditor.ResumeLayout(false);
            this.tpWysiwygEditor.ResumeLayout(false);
            this.pnlHtmlEditorPlace.ResumeLayout(false);
            this.tpHtmlSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Public members

		/// <summary>
		/// Gets or sets the HTML text. If no html editor configuration is set, the HTML source is checked for 
		/// valid XHTML (XML) format.
		/// </summary>
		/// <value>The HTML text.</value>
		[DefaultValue(null)]
		public string HtmlText {
			get {
				string html;
				// Index 1 is tpHtmlSource, the second page added. Reading from the active editor
				// matters because the inactive one is only brought up to date on a tab change.
				if (tabHtmlEditor.SelectedIndex == 1)
					html = this.syntaxEditHtml.Text;
				else
					html = wysiwygEditorControl.BodyHtml;

				// This can throw ValidationException when the text fails PrepareHtml.
				return PrepareHtml(html);
			}
			set {
				// The prepared text goes into the WYSIWYG editor first, and the source editor then
				// copies that editor's BodyHtml, so both tabs start with the same content.
				this.wysiwygEditorControl.BodyHtml = PrepareHtml(value);
				this.syntaxEditHtml.Text = this.wysiwygEditorControl.BodyHtml;
			}
		}

		/// <summary>
		/// Gets or sets the html editor configuration.
		/// </summary>
		/// <value>The html editor configuration.</value>
		[DefaultValue(null)]
		public HtmlEditorConfiguration HtmlEditorConfiguration {
			get {
				return this.wysiwygEditorControl.HtmlEditorConfiguration;
			}
			set {
				this.wysiwygEditorControl.HtmlEditorConfiguration = value;
			}
		}

		#endregion

		#region Private members

		private string PrepareHtml(string html) {
			// Null or empty input returns string.Empty and skips both validation and
			// configuration.
			if (StringUtils.IsEmpty(html)) {
				return string.Empty;
			}
			try {
				// With no configuration, the html is returned unchanged, but only after it parses
				// as XML.
				if (HtmlEditorConfiguration == null) {
					XmlUtils.CreateXHtml(html); // throw HtmlFormatException if the html source is not a well formed xml.
					return html;
				} else {
					// With a configuration, only its RefreshMediaReferences result is returned,
					// and no XML check is made here.
					return HtmlEditorConfiguration.RefreshMediaReferences(html);
				}
			}
			catch (HtmlFormatException exec) {
				// The format error becomes a ValidationException with a localized message that
				// includes the parser's message, and the original exception is kept as the inner
				// one.
				throw new ValidationException(string.Format(ResourceMgr.GetRS(this.GetType(), "#invalid_html_source_code"), exec.Message), exec);
			}
		}
		
		private void tabHtmlEditor_SelectedTabChanged(object sender, TabEventArgs e) {
			// Page 0 receives the source text so that edits made in the HTML tab appear in the
			// WYSIWYG editor. Page 1 receives the WYSIWYG body. Any other index is ignored.
			switch (e.Page.Index) {
				case 0:
					wysiwygEditorControl.BodyHtml = this.syntaxEditHtml.Text;
					break;
				case 1:
					this.syntaxEditHtml.Text = wysiwygEditorControl.BodyHtml;
					break;
			}
		}

		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus (e);

			// Focus is passed on only while the WYSIWYG editor is visible.
			if (wysiwygEditorControl.Visible)
				wysiwygEditorControl.FocusedEditor();			
		}

		#endregion

		#region ICommandManagerOwner members
		
		public UICommandManager GetCommandManager() {
			return this.uiCommandManager1;
		}
		
		// context menu
		public void UpdateMenu() {
			// Every state is recomputed from the source editor's selection, because the context
			// menu is attached to syntaxEditHtml.
			this.Copy.Enabled = BoolToInheritableBoolean(this.syntaxEditHtml.Selection.CanCopy());
			this.Cut.Enabled = BoolToInheritableBoolean(this.syntaxEditHtml.Selection.CanCut());
			this.Paste.Enabled = BoolToInheritableBoolean(this.syntaxEditHtml.Selection.CanPaste());
			// Select All is enabled whenever the source text is non-empty.
			this.SelectAll.Enabled = BoolToInheritableBoolean(this.syntaxEditHtml.Text != string.Empty);
		}
		
		public void ExecuteCommand(UICommand command) {
			// Only the Cut, Copy and Paste keys act here. A SelectAll key or any other key does
			// nothing.
			if (command.Key == "Cut") {
				this.syntaxEditHtml.Selection.Cut();
			}
			if (command.Key == "Copy") {
				this.syntaxEditHtml.Selection.Copy();
			}
			if (command.Key == "Paste") {
				this.syntaxEditHtml.Selection.Paste();
			}
		}

		
		private InheritableBoolean BoolToInheritableBoolean(bool value) {
			if (!value) {
				return InheritableBoolean.False;
			} else {
				return InheritableBoolean.True;
			}
		}
		/// <summary>
		/// Enabled states are refreshed just before the menu is shown, so they match the current
		/// selection.
		/// </summary>
		private void uiContextMenu1_Popup(object sender, System.EventArgs e) {
			UpdateMenu();
		}
		
		/// <summary>
		/// Like the other click handlers, this acts on the source editor whichever tab is active.
		/// </summary>
		private void Copy_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e) {
			this.syntaxEditHtml.Selection.Copy();
		}

		private void Cut_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e) {
			this.syntaxEditHtml.Selection.Cut();
		}
		
		private void Paste_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e) {
			this.syntaxEditHtml.Selection.Paste();
		}

		private void SelectAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e) {
			this.syntaxEditHtml.Selection.SelectAll();
		}
		#endregion
	}
	
}
