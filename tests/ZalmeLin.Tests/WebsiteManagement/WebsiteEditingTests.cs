/*
 * Exercises the website editor's commands through their tasks, on the website and root task that
 * EditedWebsiteTests gives each test. The areas covered are site-map editing, page placement
 * rules, saving from the page editor, the preview pane, the fonts and colours tabs, search engine
 * information and password protection. Most tests start the pages editor with StartPagesEditor and
 * find the editors it starts with ChildOf. They drive controls by name through Dialogs helpers and
 * Type. Modal dialogs are answered by timers or Dialogs.Answering. OpenTyping answers the open
 * dialogs with its own timer while the importer blocks.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;
using ZalmeLin.WebsiteManagement.ProtectWebsiteByPassword;
using ZalmeLin.WebsiteManagement.TemplateOperations;
using Janus.Windows.EditControls;
using ZalmeLin.WebsiteManagement.WebpageEditor;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.WebsiteManagement.WebpagePreview;
using ZalmeLin.TemplateManagement.LayoutControl;
using System.Drawing;
using System.Reflection;

namespace ZalmeLin.Tests.WebsiteManagement
{
	/// <summary>
	/// The website editor's jobs run through their tasks, on a website made from the shipped template.
	/// </summary>
	[Collection("EditFlow")]
	public class WebsiteEditingTests : EditedWebsiteTests
	{
		private Webpage AddPage(string name)
		{
			Webpage page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
			page.Name = name;
			website.RootPage.Children.Add(page);
			return page;
		}

		/// <summary>
		/// The assertion makes a refused start fail here instead of at a later lookup of the
		/// editor's children.
		/// </summary>
		private WebsitePagesEditorTask StartPagesEditor()
		{
			WebsitePagesEditorTask editor = new WebsitePagesEditorTask();
			Assert.True(editor.Start(root.CreateChildTaskContext(editor, website)));
			return editor;
		}

		[Fact]
		public void SiteMapCopiesPastesAsSubpageMovesAndRenamesPages()
		{
			Webpage goods = AddPage("Goods");
			Webpage about = website.GetPageByPatternName("page-about");
			WebsitePagesEditorTask editor = StartPagesEditor();

			editor.SelectedWebpage = goods;
			editor.CopyWebpage();
			editor.SelectedWebpage = website.RootPage;
			editor.PasteWebpageAsSubpage();

			// The pasted copy lands first under the root, with the suffix 1 on its name and a new
			// id, and becomes the selection.
			Webpage copy = (Webpage)website.RootPage.Children[0];
			Assert.Equal("Goods 1", copy.Name);
			Assert.NotEqual(goods.Id, copy.Id);
			Assert.Same(copy, editor.SelectedWebpage);

			// Cutting the copy and pasting with About selected moves it to just after About. The
			// pasted page gets a new id, so the copy's old id no longer resolves.
			editor.CutWebpage();
			editor.SelectedWebpage = about;
			editor.PasteWebpage();

			Webpage moved = (Webpage)editor.SelectedWebpage;
			Assert.Null(website.FindWebpageById(copy.Id));
			Assert.Equal("Goods 1", moved.Name);
			Assert.Same(moved, website.RootPage.Children[about.Index + 1]);
			// The count shows the cut removed the page from its old place instead of leaving a
			// second one behind.
			Assert.Equal(4, website.RootPage.Children.Count);

			editor.RenameWebpage(moved, "Fine Goods");
			Assert.Equal("Fine Goods", moved.Name);
		}

		[Fact]
		public void CutPagePastedNextToItselfStaysInTheSiteMap()
		{
			Webpage goods = AddPage("Goods");
			WebsitePagesEditorTask editor = StartPagesEditor();

			editor.SelectedWebpage = goods;
			editor.CutWebpage();
			// Pasting with the cut page itself still selected must keep the page, under its own
			// id, beneath the root instead of losing it to the cut.
			editor.PasteWebpage();

			Assert.Same(goods, website.FindWebpageById(goods.Id));
			Assert.Same(website.RootPage, goods.Parent);
		}

		[Fact]
		public void PagesGoOnlyWhereTheirLocationRuleAllows()
		{
			Webpage goods = AddPage("Goods");
			Webpage about = website.GetPageByPatternName("page-about");
			Webpage another = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");

			// A plain page may go under the root but not under About. A page may not take itself,
			// or the root above it, as a child.
			Assert.True(((Webpage)website.RootPage).QueryInsertWebpage(another));
			Assert.False(about.QueryInsertWebpage(another));
			Assert.False(goods.QueryInsertWebpage(goods));
			Assert.False(goods.QueryInsertWebpage((Webpage)website.RootPage));
		}

		[Fact]
		public void SectionEditedInThePageEditorIsSavedWhenTheSiteMapIsPickedAfterTheTopPageWasLeftUnchanged()
		{
			Webpage goods = AddPage("Goods");
			TextContentBlock text = (TextContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("text-section");
			((ContentBlockContainer)goods.Content.FindContentBlockById("content")).Children.Add(text);
			WebsitePagesEditorTask pages = StartPagesEditor();
			// The top page's editor, left unchanged, is cancelled when the site map is picked.
			pages.EditWebpage();
			Assert.True(pages.Activate());
			pages.SelectedWebpage = goods;

			// With the selection moved to Goods, this edit starts the page editor that ChildOf
			// finds next.
			pages.EditWebpage();
			WebpageEditorTask pageEditor = (WebpageEditorTask)ChildOf(pages, typeof(WebpageEditorTask));
			pageEditor.SelectedContentBlock = text;
			TextContentBlockEditorController section = (TextContentBlockEditorController)ChildOf(pageEditor, typeof(TextContentBlockEditorController));
			Type(section, "ebTitle", "Opening hours");
			// Back to the site map: the section is saved, and the page editor asks to save the page.
			Dialogs.Answering(DialogResult.Yes, delegate { pages.Activate(); return true; });

			Assert.False(section.IsAlive);
			Assert.False(pageEditor.IsAlive);
			Assert.Equal("Opening hours", text.Title);
			// Reading Website.xml from the unpacked website folder shows the Yes answer led to a
			// save on disk.
			Assert.Contains("Opening hours", File.ReadAllText(Path.Combine(Path.Combine(LocationUtils.UnpackedWebsiteFiles.BaseFolder, "Website"), "Website.xml")));
		}

		[Fact]
		public void MenuBoxOfThePageEditorPaneHasNoEditorToStart()
		{
			WebsitePagesEditorTask pages = StartPagesEditor();
			// The layout control sits in the preview task's window. The menu bar block's layout
			// item gives the box to click, in the layout's root coordinates.
			LayoutControl layout = (LayoutControl)Dialogs.FindControl(ChildOf(pages, typeof(WebpagePreviewTask)), "ctrlLayout");
			ContentBlock menu = (ContentBlock)((RootContentBlockContainer)website.RootPage.Content).FindContentBlockByPatternName("menu-bar");
			// The click point is the box's centre: a box at X 10 with width 200 is clicked at X
			// 110.
			Rectangle box = layout.Root.FindLayoutItemByDescription(menu.LayoutItemDescription).BoundsInRootCoordinates;

			// The click as the mouse gives it to the pane.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(layout,
				new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0) });

			// The click selects nothing and starts no page editor, so ChildOf throws.
			Assert.Null(layout.SelectedItem);
			Assert.Throws<InvalidOperationException>(delegate { ChildOf(pages, typeof(WebpageEditorTask)); });
		}

		[Fact]
		public void FontsAndColoursTabsKeepBothEditorsUntilApply()
		{
			WebsitePagesEditorTask pages = StartPagesEditor();
			// The group task it starts holds the styles and colours tasks as children, both looked
			// up below.
			Assert.True(pages.CustomizeTemplateStyles());
			TemplateOperationsGroupEditorTask fontsAndColours = (TemplateOperationsGroupEditorTask)ChildOf(pages, typeof(TemplateOperationsGroupEditorTask));
			Task styles = (Task)ChildOf(fontsAndColours, typeof(CustomizeTemplateStylesTask));
			CreateCustomColourSchemeTemplateTask colours = (CreateCustomColourSchemeTemplateTask)ChildOf(fontsAndColours, typeof(CreateCustomColourSchemeTemplateTask));
			// Fonts -> Colours -> Fonts -> Colours, as the tabs navigate
			Assert.True(colours.Activate());
			Assert.True(styles.Activate());
			// the site's font, lower-cased by the styles, is the list's "Tahoma"
			Assert.Equal("Tahoma", ((UIComboBox)Dialogs.FindControl(styles, "cmbFont")).SelectedValue);
			((UIComboBox)Dialogs.FindControl(styles, "cmbFontSize")).SelectedValue = "16px";
			Assert.True(colours.Activate());
			colours.Schema = ZalmeLin.TemplateManagement.TemplateScheme.ColourSchemaNames.Sales;
			// the Colours tab's link back to the fonts
			colours.SwitchToCustomizeTemplateStyles();
			// The colours tab's link makes the styles task the root's active task again. Finish on
			// the group then applies both tabs.
			Assert.Same(styles, root.ActiveTask);
			fontsAndColours.Finish();

			Assert.Equal(ZalmeLin.TemplateManagement.TemplateScheme.ColourSchemaNames.Sales, website.TemplateInformation.ColourSchemaInformation.SchemaName);
			string css = website.TemplateInformation.CssText;
			// The checks look only at the text from the first body up to its closing brace, so
			// font settings of other rules do not count.
			string body = css.Substring(css.IndexOf("body"));
			Assert.Contains("font-size: 16px", body.Substring(0, body.IndexOf("}")));
			Assert.Contains("font-family: tahoma", body.Substring(0, body.IndexOf("}")));
		}

		[Fact]
		public void SearchEngineInformationGoesIntoTheHeadOfAGeneratedPage()
		{
			WebsitePagesEditorTask pages = StartPagesEditor();
			// The callback fills the three boxes of a SearchInformationDialog, found by name,
			// while SearchInfoEdit runs.
			Timer timer = Dialogs.AnswerDialog(typeof(SearchInformationDialog), delegate(Form dialog)
			{
				dialog.Controls["txtTitle"].Text = "Handmade Art & Prints";
				dialog.Controls["txtDescription"].Text = "Paintings from our studio";
				dialog.Controls["txtKeywords"].Text = "art, prints";
			});
			pages.SearchInfoEdit();
			timer.Dispose();

			Webpage home = (Webpage)website.RootPage;
			home.GenerateLocalPreview();
			string html = File.ReadAllText(FileUtils.FileNameFromUri(home.LocalPreviewUri));
			// Only the text before </head> is searched. The ampersand typed into the title must
			// come out escaped as &amp;.
			string head = html.Substring(0, html.IndexOf("</head>"));
			Assert.Contains("<title>Handmade Art &amp; Prints</title>", head);
			Assert.Contains("<meta name=\"description\" content=\"Paintings from our studio\"", head);
			Assert.Contains("<meta name=\"keywords\" content=\"art, prints\"", head);
		}

		/// <summary>
		/// Returns the first child of the task that is an instance of the type, subclasses
		/// included. It is internal and also used by SectionEditorTests.
		/// </summary>
		internal static ITask ChildOf(Task parent, Type type)
		{
			foreach (ITask task in parent.Children)
			{
				if (type.IsInstanceOfType(task))
				{
					return task;
				}
			}
			throw new InvalidOperationException(type.Name + " is not running");
		}

		[Fact]
		public void ProtectedWebsiteOpensOnlyWithItsPassword()
		{
			ProtectWebsiteByPasswordTask protect = new ProtectWebsiteByPasswordTask();
			Assert.True(protect.Start(root.CreateChildTaskContext(protect, website)));
			// Type ticks the check box, so the null text is not used.
			Type(protect, "cbxUsePassword", null);
			Type(protect, "txtPassword", "secret");
			// A confirmation differing from the password only in case must make Finish throw a
			// ValidationException.
			Type(protect, "txtConfirmedPassword", "Secret");
			Assert.Throws<ValidationException>(delegate { protect.Finish(); });
			Type(protect, "txtConfirmedPassword", "secret");
			protect.Finish();
			// The website is exported to a file and closed. The field is cleared so Dispose does
			// not close it a second time.
			string file = Path.Combine(Path.GetTempPath(), "zl-protected.uws");
			new WebsiteFileExporter().Store(website, file);
			WebsiteManager.Instance.SetActiveWebsite(null);
			website.Close();
			website = null;

			Assert.Throws<PasswordAuthenticationFailedException>(delegate { OpenTyping(file, "Secret"); });
			// The reopened website is kept in the field, so Dispose closes it.
			website = OpenTyping(file, "secret");
			Assert.True(website.WebsitePassword.IsExist);
		}

		[Fact]
		public void ProtectedWebsiteKeepsNoReadableCopyOfItsPassword()
		{
			// SetPassword must store an encoding rather than the text itself, yet validate the
			// exact password and reject one differing in case.
			website.WebsitePassword.IsExist = true;
			website.WebsitePassword.SetPassword("secret");
			Assert.NotEqual("secret", website.WebsitePassword.DecodePassword());
			Assert.True(website.WebsitePassword.ValidateInput("secret"));
			Assert.False(website.WebsitePassword.ValidateInput("Secret"));

			// a password as websites protected by earlier versions keep it
			website.WebsitePassword.EncodedPassword = "a5xuEayq38oNmnuNHJgZdxkTKyMne9zrH9YcmmuFp36qI0zgT1vmsf1kdxOO2WJrutgqbNedjgEXDo/Joo/2iLtFmiWWzSzTy7ZIE+EdVe6e0J+n5Tqbb01Fh6oCKe89o/6p5Dzdq2MKBVjA3IWGBeDw915gcE3M6PELS/tgSQG=";
			// An encoded value assigned directly is checked by ValidateInput as well, again
			// case-sensitively.
			Assert.True(website.WebsitePassword.ValidateInput("secret"));
			Assert.False(website.WebsitePassword.ValidateInput("Secret"));
		}

		/// <summary>
		/// Fills the named box of the task's window (a check box is ticked).
		/// </summary>
		private static void Type(Task task, string name, string text)
		{
			// The control is looked up by name in the task's window. Check boxes are only ever
			// ticked here, and the text is ignored for them.
			Control box = Dialogs.FindControl(task, name);
			if (box is CheckBox)
			{
				((CheckBox)box).Checked = true;
			}
			else
			{
				box.Text = text;
			}
		}

		/// <summary>
		/// Opens the website file as the Open command does, typing the password into the dialog that asks for it; a refused
		/// password leaves the dialog up, and it is then cancelled.
		/// </summary>
		private static Website OpenTyping(string file, string password)
		{
			// The timer ticks every 200 ms while Validate and Restore below wait on their dialogs.
			Timer timer = new Timer();
			timer.Interval = 200;
			int ticks = 0;
			timer.Tick += delegate
			{
				// The open forms are copied first, because setting a DialogResult can close a form
				// and change Application.OpenForms during the loop.
				ArrayList forms = new ArrayList(Application.OpenForms);
				foreach (Form openForm in forms)
				{
					// A common dialog frame is answered OK, and nothing else is done on that tick.
					if (openForm is CommonDialogFrame)
					{
						openForm.DialogResult = DialogResult.OK;
						return;
					}
				}
				foreach (Form openForm in forms)
				{
					if (openForm is TaskForm && openForm.Visible)
					{
						// ticks counts the ticks that found a visible task form. Only the first
						// one types the password; any later one cancels, which closes the dialog
						// left up after a refusal.
						ticks++;
						if (ticks == 1)
						{
							// Done runs after the tick: a refused password shows its message meanwhile.
							Form dialog = openForm;
							dialog.Controls.Find("txtPassword", true)[0].Text = password;
							dialog.BeginInvoke((MethodInvoker)delegate { dialog.DialogResult = DialogResult.OK; });
						}
						else
						{
							openForm.DialogResult = DialogResult.Cancel;
						}
					}
				}
			};
			timer.Start();
			try
			{
				// Either call may raise the password failure the caller expects. The finally
				// disposes the timer in both cases, so it stops answering dialogs.
				WebsiteFileImporter importer = new WebsiteFileImporter(file);
				importer.Validate();
				return importer.Restore();
			}
			finally
			{
				timer.Dispose();
			}
		}
	}
}
