/*
 * Each test instance opens the test website and a form, and Dispose closes both. OpenEditor
 * configures a WysiwygEditorControl with a text section, loads html, waits for the page and
 * selects the first paragraph, so that CreateLink acts on it. Each test answers the link dialog
 * from a timer. It then reselects the new anchor and runs CreateLink again to check that the
 * dialog reopens with the chosen target, and finally checks the html.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.ButtonBar;
using mshtml;
using Xunit;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.HtmlEditor.CustomHtmlEditor;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CatalogueHyperlinkSelector;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Tests.MediaLibrary;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;

namespace ZalmeLin.Tests.HtmlEditor
{
	/// <summary>
	/// The links to a page of the active website and to a category of its catalogue, made with the link
	/// button of a section's html editor.
	/// </summary>
	[Collection("EditFlow")]
	public class PageLinkTests : IDisposable
	{
		private Website website = TestWebsite.Open();
		private Form form = new Form();

		public void Dispose()
		{
			form.Dispose();
			TestWebsite.Close(website);
		}

		/// <summary>
		/// A section's html editor on the form, showing the html with its first paragraph selected.
		/// </summary>
		internal static WysiwygEditorControl OpenEditor(Form form, TextContentBlock text, string html)
		{
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.HtmlEditorConfiguration = new HtmlEditorConfiguration(text);
			editor.BodyHtml = html;
			Dialogs.WaitForPage(editor);
			SelectFirst(editor, "p");
			return editor;
		}

		/// <summary>
		/// Selects the whole text of the first element with this tag through an mshtml text range
		/// on the editor's document.
		/// </summary>
		private static void SelectFirst(WysiwygEditorControl editor, string tagName)
		{
			IHTMLDocument2 document = (IHTMLDocument2) Dialogs.FindBrowser(editor).Document;
			IHTMLTxtRange range = ((IHTMLBodyElement) document.body).createTextRange();
			range.moveToElementText((IHTMLElement) ((IHTMLDocument3) document).getElementsByTagName(tagName).item(0));
			range.select();
		}

		[Fact]
		public void TheLinkButtonLinksTheSelectedTextToAPageOfTheWebsite()
		{
			Webpage contact = (Webpage) website.Template.WebpageFactory.CreateWebpage("page");
			contact.Name = "Contact";
			// Both pages join the site tree, and the section goes into News' "content" container,
			// so the preview of News renders the link.
			website.RootPage.Children.Add(contact);
			Webpage news = (Webpage) website.Template.WebpageFactory.CreateWebpage("page");
			news.Name = "News";
			website.RootPage.Children.Add(news);
			TextContentBlock text = (TextContentBlock) website.Template.ContentBlockFactory.CreateContentBlock("text-section");
			((ContentBlockContainer) news.Content.FindContentBlockById("content")).Children.Add(text);
			RootTask root = TaskFlowTests.StartRootTask();
			WysiwygEditorControl editor = OpenEditor(form, text, "<p>Write to us</p>");

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				ListBox pages = (ListBox) dialog.Controls.Find("lbWebpages", true)[0];
				// Pages are listed indented by four spaces per level, so the exact entry is built
				// from Level * 4 spaces: a page at level 1 is "    Contact".
				pages.SelectedIndex = pages.FindStringExact(new string(' ', contact.Level * 4) + "Contact");
			});
			editor.ExecuteCommand(editor.GetCommandManager().Commands["CreateLink"]);
			timer.Dispose();

			// The link stores the page id in a uni-id-webpage attribute.
			Assert.Contains("uni-id-webpage=\"" + contact.Id + "\"", editor.BodyHtml);
			Assert.Contains(">Write to us</a>", editor.BodyHtml);

			// Opening the dialog again on the anchor must preselect Contact. The entry is trimmed
			// because of its indentation.
			SelectFirst(editor, "a");
			string chosen = null;
			timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				chosen = (string) ((ListBox) dialog.Controls.Find("lbWebpages", true)[0]).SelectedItem;
			});
			editor.ExecuteCommand(editor.GetCommandManager().Commands["CreateLink"]);
			timer.Dispose();
			root.Cancel();
			Assert.Equal("Contact", chosen.Trim());

			// The editor's html goes back into the section. The preview of News must then turn the
			// page id into the file path of Contact's preview.
			text.Text = editor.BodyHtml;
			news.GenerateLocalPreview();
			string html = File.ReadAllText(FileUtils.FileNameFromUri(news.LocalPreviewUri));
			Assert.Contains("href=\"" + FileUtils.FileNameFromUri(contact.LocalPreviewUri) + "\"", html);
		}

		[Fact]
		public void TheLinkButtonLinksTheSelectedTextToACategoryOfTheCatalogue()
		{
			Category category = new Category();
			category.Insert();
			category.Name = "Garden Tools";
			// The test later expects the first root node of the catalogue tree to be this
			// category.
			category.ParentId = Int32.MinValue;
			category.Save(true);
			TextContentBlock text = (TextContentBlock) website.Template.ContentBlockFactory.CreateContentBlock("text-section");
			RootTask root = TaskFlowTests.StartRootTask();
			WysiwygEditorControl editor = OpenEditor(form, text, "<p>Our tools</p>");

			// selected records the tree's preselected node text on each round: none on the first,
			// the linked category on the second.
			string[] selected = new string[2];
			for (int round = 0; round < 2; round++)
			{
				int step = 0;
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate
				{
					foreach (Form dialog in new ArrayList(Application.OpenForms))
					{
						// step++ == 0 compares before incrementing, so only the first TaskForm
						// tick of round 0 switches to the catalogue kind. Later ticks, and every
						// tick of round 1, record the preselection, pick the first root node and
						// accept.
						if (dialog is TaskForm && step++ == 0 && round == 0)
						{
							// the user clicks the catalogue link in the bar on the left
							ButtonBar bar = (ButtonBar) dialog.Controls.Find("bbrLeftNavigation", true)[0];
							foreach (ButtonBarItem item in bar.Groups[0].Items)
							{
								// The catalogue item is found by the title of a new
								// CatalogueHyperlinkSelectorTask rather than by its position.
								if (item.Text == new CatalogueHyperlinkSelectorTask().TaskTitle)
								{
									((ItemEventHandler) typeof(ButtonBar).GetField("ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar))(bar, new ItemEventArgs(item));
								}
							}
						}
						else if (dialog is TaskForm)
						{
							timer.Stop();
							TreeView tree = (TreeView) dialog.Controls.Find("tvCatalogueStructure", true)[0];
							selected[round] = tree.SelectedNode == null ? null : tree.SelectedNode.Text;
							tree.SelectedNode = tree.Nodes[0];
							dialog.DialogResult = DialogResult.OK;
						}
					}
				};
				timer.Start();
				editor.ExecuteCommand(editor.GetCommandManager().Commands["CreateLink"]);
				timer.Dispose();
				// Selecting the new anchor makes round 1 edit the link made in round 0.
				SelectFirst(editor, "a");
			}
			root.Cancel();

			// The href is CategoryPrefix followed by the category id.
			Assert.Contains("href=\"" + CatalogueHyperlinkSelectorTask.CategoryPrefix + category.Id + "\"", editor.BodyHtml);
			Assert.Contains(">Our tools</a>", editor.BodyHtml);
			Assert.Equal(new string[] { null, "Garden Tools" }, selected);
		}
	}
}
