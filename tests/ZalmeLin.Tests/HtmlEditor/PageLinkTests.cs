using System;
using System.IO;
using System.Windows.Forms;
using mshtml;
using Xunit;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.HtmlEditor.CustomHtmlEditor;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Tests.MediaLibrary;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;

namespace ZalmeLin.Tests.HtmlEditor
{
	/// <summary>
	/// The link to a page of the active website, made with the link button of a section's html editor.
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
			website.RootPage.Children.Add(contact);
			Webpage news = (Webpage) website.Template.WebpageFactory.CreateWebpage("page");
			news.Name = "News";
			website.RootPage.Children.Add(news);
			TextContentBlock text = (TextContentBlock) website.Template.ContentBlockFactory.CreateContentBlock("text-section");
			((ContentBlockContainer) news.Content.FindContentBlockById("content")).Children.Add(text);
			RootTask root = TaskFlowTests.StartRootTask();
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.HtmlEditorConfiguration = new HtmlEditorConfiguration(text);
			editor.BodyHtml = "<p>Write to us</p>";
			SelectFirst(editor, "p");

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				ListBox pages = (ListBox) dialog.Controls.Find("lbWebpages", true)[0];
				pages.SelectedIndex = pages.FindStringExact(new string(' ', contact.Level * 4) + "Contact");
			});
			editor.ExecuteCommand(editor.GetCommandManager().Commands["CreateLink"]);
			timer.Dispose();

			Assert.Contains("uni-id-webpage=\"" + contact.Id + "\"", editor.BodyHtml);
			Assert.Contains(">Write to us</a>", editor.BodyHtml);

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

			text.Text = editor.BodyHtml;
			news.GenerateLocalPreview();
			string html = File.ReadAllText(FileUtils.FileNameFromUri(news.LocalPreviewUri));
			Assert.Contains("href=\"" + FileUtils.FileNameFromUri(contact.LocalPreviewUri) + "\"", html);
		}
	}
}
