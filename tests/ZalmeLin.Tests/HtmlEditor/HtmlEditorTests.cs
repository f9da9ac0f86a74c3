/*
 * Every test puts an editor control on the instance's form, loads html and waits for the browser
 * page before it touches commands or the selection, then compares BodyHtml or HtmlText.
 * Link-dialog tests first start a root task. They register a Dialogs.AnswerDialog timer whose
 * delegate gets the modal dialog and fills its fields while StartModalTask or the CreateLink
 * command blocks. Afterwards they dispose the timer and cancel the root task. Being in the
 * EditFlow collection keeps these tests from running in parallel with other tests of that
 * collection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using Janus.Windows.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using mshtml;
using Xunit;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.HtmlEditor;
using ZalmeLin.HtmlEditor.CustomHtmlEditor;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors;
using ZalmeLin.Tests.MediaLibrary;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;

namespace ZalmeLin.Tests.HtmlEditor
{
	/// <summary>
	/// The html editor of the page and product editors: its toolbar formats the text through the
	/// editing core, its source tab edits the same html, its text is well-formed XHTML, and its link
	/// dialog makes e-mail and web links and changes the link at the selection.
	/// </summary>
	[Collection("EditFlow")]
	public class HtmlEditorTests : IDisposable
	{
		/// <summary>
		/// There is one form per test instance, so editors from different tests never share a form.
		/// Disposing the form also disposes the controls added to it.
		/// </summary>
		private readonly Form form = new Form();

		public void Dispose()
		{
			form.Dispose();
		}

		[Fact]
		public void BoldCommandOfTheToolbarMakesTheSelectionBoldAndChecksTheButton()
		{
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.BodyHtml = "<p>Our shop</p>";
			// The browser loads the html asynchronously, so commands run before the page is ready
			// would act on an empty document.
			Dialogs.WaitForPage(editor);
			UICommand bold = editor.GetCommandManager().Commands["Bold"];
			// Checked starts as False, so the True below shows that the button state follows the
			// formatting after the command.
			Assert.Equal(InheritableBoolean.False, bold.Checked);

			editor.ExecuteCommand(bold);

			Assert.Equal("<p><b>Our shop</b></p>", editor.BodyHtml);
			Assert.Equal(InheritableBoolean.True, bold.Checked);
		}

		[Fact]
		public void JustifyCommandAlignsTheParagraphAndUndoTakesItBack()
		{
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.BodyHtml = "<p>Our shop</p>";
			Dialogs.WaitForPage(editor);
			UICommand center = editor.GetCommandManager().Commands["JustifyCenter"];

			editor.ExecuteCommand(center);

			Assert.Equal("<p align=\"center\">Our shop</p>", editor.BodyHtml);
			Assert.Equal(InheritableBoolean.True, center.Checked);
			// Undo goes through the same command manager. It must restore the html and also clear
			// the JustifyCenter check, so the button state has to be recomputed after undo too.
			editor.ExecuteCommand(editor.GetCommandManager().Commands["Undo"]);
			Assert.Equal("<p>Our shop</p>", editor.BodyHtml);
			Assert.Equal(InheritableBoolean.False, center.Checked);
		}

		[Fact]
		public void SizePickerSizesTheSelectionAndShowsTheSizeOfTheTextThere()
		{
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.BodyHtml = "<p>Our shop</p>";
			Dialogs.WaitForPage(editor);
			UIComboBox sizes = (UIComboBox) editor.GetCommandManager().Commands["FontSize"].Control;

			// Setting the index alone, with no ExecuteCommand call, applies the size: index 4
			// gives font size 5.
			sizes.SelectedIndex = 4;

			Assert.Equal("<p><font size=\"5\">Our shop</font></p>", editor.BodyHtml);
			// Loading html with a different size must move the picker. SelectedValue becomes the
			// string "2" taken from the font element.
			editor.BodyHtml = "<p><font size=\"2\">Small print</font></p>";
			Assert.Equal("2", sizes.SelectedValue);
		}

		[Fact]
		public void HtmlTypedInTheSourceTabIsTheEditorsText()
		{
			HtmlEditorControl editor = new HtmlEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.HtmlText = "<p>One</p>";
			// Controls are found by name with a recursive search, so these lookups depend on the
			// names tabHtmlEditor and syntaxEditHtml.
			UITab tabs = (UITab) editor.Controls.Find("tabHtmlEditor", true)[0];
			TextBox source = (TextBox) editor.Controls.Find("syntaxEditHtml", true)[0];

			// Tab 1 shows the source view, and switching to it fills the text box from HtmlText.
			tabs.SelectedIndex = 1;
			Assert.Equal("<p>One</p>", source.Text);
			source.Text = "<p>Two <b>words</b></p>";
			// HtmlText follows the source box at once, while tab 1 is still selected.
			Assert.Equal("<p>Two <b>words</b></p>", editor.HtmlText);

			tabs.SelectedIndex = 0;
			// Going back to the design tab (index 0) must keep the text typed in the source view.
			Assert.Equal("<p>Two <b>words</b></p>", editor.HtmlText);
		}

		[Fact]
		public void LinkDialogMakesAnEmailLink()
		{
			// A modal task needs a running root task, which is cancelled at the end.
			RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
			HyperlinkEditorCollection editors = new HyperlinkEditorCollection();
			editors.Add(HtmlFeatures.EmailHyperlinkTask);
			CreateHyperlinkTask task = new CreateHyperlinkTask(editors);
			EmailHyperlink blank = new EmailHyperlink();
			// The blank link is initialized with null and a display text, and the test expects
			// that text to come back unchanged as Hyperlink.Text.
			blank.Initialize(null, "Write to us", true);
			task.Hyperlink = blank;
			string title = null;

			// This delegate runs while StartModalTask blocks. It records the dialog title and
			// types the address, and the OK result below shows the dialog was accepted.
			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				title = dialog.Text;
				dialog.Controls.Find("ebEmail", true)[0].Text = "info@example.com";
			});
			TaskResult result = TaskManager.StartModalTask(task, new HtmlEditorConfiguration(null));
			// The timer is disposed as soon as the modal task returns, so it cannot act on dialogs
			// opened by later tests.
			timer.Dispose();

			Assert.Equal(TaskResult.OK, result);
			Assert.Equal("Email link", title);
			// The address typed in ebEmail becomes Href with a "mailto:" prefix.
			Assert.Equal("mailto:info@example.com", task.Hyperlink.Href);
			Assert.Equal("Write to us", task.Hyperlink.Text);
			root.Cancel();
		}

		[Fact]
		public void LinkDialogMakesAWebLinkOpeningInANewWindow()
		{
			RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
			HyperlinkEditorCollection editors = new HyperlinkEditorCollection();
			editors.Add(HtmlFeatures.UnmanagedHyperlinkTask);
			CreateHyperlinkTask task = new CreateHyperlinkTask(editors);
			UnmanagedHyperlink blank = new UnmanagedHyperlink();
			blank.Initialize(null, "Our partner", true);
			task.Hyperlink = blank;

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				dialog.Controls.Find("ebUrl", true)[0].Text = "www.example.com/shop";
				((UICheckBox) dialog.Controls.Find("chTarget", true)[0]).Checked = true;
			});
			TaskResult result = TaskManager.StartModalTask(task, new HtmlEditorConfiguration(null));
			timer.Dispose();
			root.Cancel();

			Assert.Equal(TaskResult.OK, result);
			Assert.Equal("http://www.example.com/shop", task.Hyperlink.Href);
			// Checking chTarget sets NavigationTarget.NewWindow. That property belongs to
			// AbstractHyperlink, hence the cast.
			Assert.Equal(NavigationTarget.NewWindow, ((AbstractHyperlink) task.Hyperlink).NavigationTarget);
			Assert.Equal("Our partner", task.Hyperlink.Text);
		}

		[Fact]
		public void TheLinkButtonChangesTheAddressAndTextOfTheLinkAtTheSelection()
		{
			Website website = TestWebsite.Open();
			try
			{
				RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
				WysiwygEditorControl editor = new WysiwygEditorControl();
				form.Controls.Add(editor);
				form.Show();
				// The configuration comes from a text section of the opened test website, which
				// the finally block closes.
				editor.HtmlEditorConfiguration = new HtmlEditorConfiguration((TextContentBlock) website.Template.ContentBlockFactory.CreateContentBlock("text-section"));
				editor.BodyHtml = "<p>See <a href=\"http://old.example.com/\" target=\"_blank\">our partner</a></p>";
				Dialogs.WaitForPage(editor);
				IHTMLDocument2 document = (IHTMLDocument2) Dialogs.FindBrowser(editor).Document;
				IHTMLTxtRange range = ((IHTMLBodyElement) document.body).createTextRange();
				// Selecting the whole text of the first anchor makes CreateLink edit that link
				// instead of making a new one.
				range.moveToElementText((IHTMLElement) ((IHTMLDocument3) document).getElementsByTagName("a").item(0));
				range.select();
				string url = null;

				Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
				{
					TextBox urlBox = (TextBox) dialog.Controls.Find("ebUrl", true)[0];
					// The url box opens holding the existing href, which is captured here and
					// asserted below.
					url = urlBox.Text;
					urlBox.Text = "http://partner.example.org/";
					dialog.Controls.Find("ebText", true)[0].Text = "Partner & Co";
				});
				editor.ExecuteCommand(editor.GetCommandManager().Commands["CreateLink"]);
				timer.Dispose();
				root.Cancel();

				Assert.Equal("http://old.example.com/", url);
				// The target attribute is kept, href and text change, and the & in the new text is
				// written as &amp;.
				Assert.Equal("<p>See <a href=\"http://partner.example.org/\" target=\"_blank\">Partner &amp; Co</a></p>", editor.BodyHtml);
			}
			finally
			{
				TestWebsite.Close(website);
			}
		}

		[Fact]
		public void TheTextOfASectionIsWellFormedXhtml()
		{
			Website website = TestWebsite.Open();
			try
			{
				TextContentBlock section = (TextContentBlock) website.Template.ContentBlockFactory.CreateContentBlock("text-section");
				HtmlEditorControl editor = new HtmlEditorControl();
				form.Controls.Add(editor);
				form.Show();
				editor.HtmlEditorConfiguration = new HtmlEditorConfiguration(section);
				((UITab) editor.Controls.Find("tabHtmlEditor", true)[0]).SelectedIndex = 1;

				// The typed source has upper-case tags, an unclosed p, br and img without closing
				// slashes, an unquoted attribute and &nbsp;.
				editor.Controls.Find("syntaxEditHtml", true)[0].Text = "<P>One<BR>Two &nbsp;<IMG SRC=logo.png>";

				// The result has lower-case tags, closes p, self-closes br and img with " />",
				// quotes the attribute, and turns &nbsp; into the character U+00A0.
				Assert.Equal("<p>One<br />Two \u00a0<img src=\"logo.png\" /></p>", editor.HtmlText);
			}
			finally
			{
				TestWebsite.Close(website);
			}
		}

		[Fact]
		public void TextTypedAfterChoosingAnotherKindOfLinkIsKept()
		{
			RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
			HyperlinkEditorCollection editors = new HyperlinkEditorCollection();
			editors.Add(HtmlFeatures.EmailHyperlinkTask);
			editors.Add(HtmlFeatures.UnmanagedHyperlinkTask);
			CreateHyperlinkTask task = new CreateHyperlinkTask(editors);
			UnmanagedHyperlink link = new UnmanagedHyperlink();
			link.Initialize(null, "Our partner", true);
			task.Hyperlink = link;
			// step counts ticks on which a TaskForm is open. The first one switches the link kind;
			// a later one fills and accepts the e-mail form.
			int step = 0;
			int kinds = 0;

			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// OpenForms is copied into an ArrayList so the loop does not enumerate the live
				// collection, which changes as forms open and close.
				foreach (Form openForm in new ArrayList(Application.OpenForms))
				{
					if (openForm is TaskForm)
					{
						step++;
						if (step == 1)
						{
							// the user clicks "Email link" in the bar on the left
							ButtonBar bar = (ButtonBar) openForm.Controls.Find("bbrLeftNavigation", true)[0];
							kinds = bar.Groups[0].Items.Count;
							// ButtonBar offers no public way to raise a click, so the private
							// ItemClick delegate is read by reflection and called with the first
							// item of the first group. The assertions below show that item is the
							// e-mail kind.
							ItemEventHandler itemClick = (ItemEventHandler) typeof(ButtonBar).GetField("ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar);
							itemClick(bar, new ItemEventArgs(bar.Groups[0].Items[0]));
						}
						else
						{
							// The timer stops before the form is filled, so no later tick handles
							// the form again.
							timer.Stop();
							openForm.Controls.Find("ebText", true)[0].Text = "Write to us";
							openForm.Controls.Find("ebEmail", true)[0].Text = "sales@partner.com";
							// Setting DialogResult on a modal form closes it, which ends
							// StartModalTask.
							openForm.DialogResult = DialogResult.OK;
						}
					}
				}
			};
			timer.Start();
			TaskResult result = TaskManager.StartModalTask(task, new HtmlEditorConfiguration(null));
			timer.Dispose();

			Assert.Equal(TaskResult.OK, result);
			// Both registered kinds of link are listed in the bar.
			Assert.Equal(2, kinds);
			Assert.Equal("mailto:sales@partner.com", task.Hyperlink.Href);
			// The text typed into the e-mail form after the switch, not the initial "Our partner",
			// ends up in the link.
			Assert.Equal("Write to us", task.Hyperlink.Text);
			root.Cancel();
		}
	}
}
