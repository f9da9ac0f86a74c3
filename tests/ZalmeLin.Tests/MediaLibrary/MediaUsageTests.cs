/*
 * Drives the editors of an active website through their dialogs and checks the media usages they
 * make. The constructor opens a fresh website through TestWebsite, adds a "Gallery" page holding
 * an image section and a text section, and adds a photo and a text document that nothing uses yet.
 * Each test opens a media or HTML editor and starts Dialogs.AnswerDialog with a callback that
 * calls Choose in the modal media dialog. The editor command then runs inside an editing scope,
 * and the timer is disposed once the command returns. Dispose closes the shared form and the
 * website and clears the active website.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.HtmlEditor;
using ZalmeLin.HtmlEditor.CustomHtmlEditor;
using ZalmeLin.MediaLibraryManagement;
using ZalmeLin.MediaLibraryManagement.MediaEditor;
using ZalmeLin.ProductManagement;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;
using ZalmeLin.WebsiteManagement.WebpageEditor;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.Tests.WebsiteManagement;

namespace ZalmeLin.Tests.MediaLibrary
{
	/// <summary>
	/// The media of an active website as its page sections use them: the media editor's usage selector picks
	/// an image for a section (as for a product), the html editor's media link makes a link to a document,
	/// and the library classes its files by the pages that use them.
	/// </summary>
	[Collection("EditFlow")]
	public class MediaUsageTests : IDisposable
	{
		private Website website;
		private Webpage page;
		private ImageContentBlock imageSection;
		private TextContentBlock textSection;
		private IMediaFile photo;
		private IMediaFile terms;
		/// <summary>
		/// Host form for the HTML editor controls some tests create.
		/// </summary>
		private Form form = new Form();

		/// <summary>
		/// An active website with a page that holds an image section and a text section, and a photo and
		/// a document in its media library that nothing uses yet.
		/// </summary>
		public MediaUsageTests()
		{
			// Open makes the new website the active one, which is where the editors look for it.
			website = TestWebsite.Open();
			page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
			page.Name = "Gallery";
			website.RootPage.Children.Add(page);
			// Both sections become children of the page's block with id "content", so they and the
			// media they use belong to the Gallery page.
			ContentBlockContainer content = (ContentBlockContainer)page.Content.FindContentBlockById("content");
			imageSection = (ImageContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("image");
			content.Children.Add(imageSection);
			textSection = (TextContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("text-section");
			content.Children.Add(textSection);

			string source = MediaLibraryTestFeatures.NewWebsiteFolder();
			string photoPath = Path.Combine(source, "photo.png");
			// A blank 30 by 20 PNG is enough to count as an image; its pixels are never checked.
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(photoPath, ImageFormat.Png);
			}
			string termsPath = Path.Combine(source, "terms.txt");
			File.WriteAllText(termsPath, "Terms of sale");
			// Both files are added in one scope and nothing uses them, so they sit in the
			// unattached category until a test adds a usage.
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				photo = scope.Files.AddNew(photoPath);
				terms = scope.Files.AddNew(termsPath);
			}
		}

		public void Dispose()
		{
			form.Dispose();
			TestWebsite.Close(website);
		}

		/// <summary>
		/// The user opens the category in the tree and clicks the file's thumbnail.
		/// </summary>
		internal static void Choose(Form dialog, string categoryName, string fileName)
		{
			// Finds nested controls by name, and indexing [0] throws if the dialog has no such
			// control. If several nodes match, the last one ends up selected, and every matching
			// item is selected.
			TreeView categories = (TreeView)dialog.Controls.Find("tvMediaLibrary", true)[0];
			foreach (TreeNode node in categories.Nodes)
			{
				if (node.Text == categoryName)
				{
					categories.SelectedNode = node;
				}
			}
			// The list is read after the category switch, so it holds that category's files; a
			// null fileName matches no item and only switches the category.
			ListView thumbnails = (ListView)dialog.Controls.Find("lvThumbnails", true)[0];
			foreach (ListViewItem item in thumbnails.Items)
			{
				if (item.Text == fileName)
				{
					item.Selected = true;
				}
			}
		}

		[Fact]
		public void ChoosingAnImageInTheSectionsMediaEditorGivesTheSectionAUsageOfIt()
		{
			// The editor's task context needs a running root task as parent; the root is cancelled
			// at the end of the test.
			RootTask root = TaskFlowTests.StartRootTask();
			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(imageSection);
			builder.ImagesOnly = true;
			builder.EditorStyle = MediaEditorStyle.Simple;
			// The test keeps the built data to read the usage the editor puts in it.
			MediaEditorData data = builder.Result();
			MediaEditorTask mediaEditor = (MediaEditorTask)FeatureSet.Features.MediaLibraryFeatures.CreateEditor();
			mediaEditor.Start(root.CreateChildTaskContext(mediaEditor, data));
			// With no usage chosen yet, there is nothing to remove.
			Assert.False(mediaEditor.CanRemoveMediaFile);

			// AddMediaFile shows a modal dialog; the timer's callback picks the photo in it while
			// the test thread waits inside that call.
			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog) { Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "photo.png"); });
			bool added;
			// The new usage is made inside an editing scope, as every change to the library in
			// these tests is.
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				added = mediaEditor.AddMediaFile();
			}
			timer.Dispose();

			Assert.True(added);
			Assert.Same(photo, data.MediaUsage.File);
			// The usage belongs to the section, so its owner id is the section's.
			Assert.Equal(imageSection.MediaOwnerId, data.MediaUsage.MediaOwnerId);
			Assert.True(website.MediaLibrary.Usages.Contains(data.MediaUsageId));
			Assert.True(mediaEditor.CanRemoveMediaFile);
			root.Cancel();
		}

		/// <summary>
		/// The user switches between two categories of a hundred images each: each switch rebuilds the thumbnail
		/// list while the creator's thread makes the thumbnails, and each list fills.
		/// </summary>
		[Fact]
		public void SwitchingCategoriesWhileThumbnailsArriveFillsTheThumbnails()
		{
			string source = MediaLibraryTestFeatures.NewWebsiteFolder();
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				// Makes 200 red images: the even-numbered hundred are used by the image section
				// and fall under "Gallery", and the odd hundred stay unattached, giving two
				// categories of 100 each.
				for (int i = 0; i < 200; i++)
				{
					string path = Path.Combine(source, "red" + i + ".png");
					using (Bitmap bitmap = new Bitmap(20, 20))
					{
						using (Graphics g = Graphics.FromImage(bitmap))
						{
							g.Clear(Color.Red);
						}
						bitmap.Save(path, ImageFormat.Png);
					}
					IMediaFile file = scope.Files.AddNew(path);
					if (i % 2 == 0)
					{
						file.Usages.AddNew(imageSection);
					}
				}
			}
			RootTask root = TaskFlowTests.StartRootTask();
			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(imageSection);
			builder.ImagesOnly = true;
			builder.EditorStyle = MediaEditorStyle.Simple;
			MediaEditorTask mediaEditor = (MediaEditorTask)FeatureSet.Features.MediaLibraryFeatures.CreateEditor();
			mediaEditor.Start(root.CreateChildTaskContext(mediaEditor, builder.Result()));
			// Starts at 100 so the first pass of the loop runs.
			int filled = 100;

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				// Up to 40 switches alternating between the two categories; the loop ends early as
				// soon as one list fails to fill.
				for (int i = 0; i < 40 && filled == 100; i++)
				{
					Choose(dialog, i % 2 == 0 ? "Gallery" : MediaClassificationBuilder.UnattachedMediaCategoryName, null);
					ImageList images = ((ListView)dialog.Controls.Find("lvThumbnails", true)[0]).LargeImageList;
					// Each switch gets 5 seconds. DoEvents pumps messages so thumbnails made on
					// the creator's thread reach the list, and only images whose centre pixel is
					// red are counted.
					DateTime end = DateTime.Now.AddSeconds(5);
					do
					{
						Application.DoEvents();
						filled = 0;
						foreach (Image image in images.Images)
						{
							filled += ((Bitmap)image).GetPixel(48, 48).ToArgb() == Color.Red.ToArgb() ? 1 : 0;
						}
					}
					while (filled < 100 && DateTime.Now < end);
				}
				// Choosing a file lets AddMediaFile return so the test can finish.
				Choose(dialog, "Gallery", "red0.png");
			});
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				mediaEditor.AddMediaFile();
			}
			timer.Dispose();
			root.Cancel();

			// The result is 100 only if the last list filled completely within its 5 seconds.
			Assert.Equal(100, filled);
		}

		/// <summary>
		/// The photo is a brand's thumbnail and a product's image: the selector lists it once in its group.
		/// </summary>
		[Fact]
		public void APictureOfABrandAndAProductIsListedOnceInItsGroup()
		{
			// A brand and a product with the same id 1 are still two owners, so the photo gets two
			// separate usages.
			Brand brand = new Brand();
			brand.Id = 1;
			Product product = new Product();
			product.Id = 1;
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				photo.Usages.AddNew(brand);
				photo.Usages.AddNew(product);
			}
			RootTask root = TaskFlowTests.StartRootTask();
			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(imageSection);
			builder.ImagesOnly = true;
			MediaEditorData data = builder.Result();
			MediaEditorTask mediaEditor = (MediaEditorTask)FeatureSet.Features.MediaLibraryFeatures.CreateEditor();
			mediaEditor.Start(root.CreateChildTaskContext(mediaEditor, data));
			// Counted inside the dialog callback, while the list is still shown.
			int listed = 0;

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "photo.png");
				// Counts the items that carry the photo's name; two usages must still give a
				// single item.
				foreach (ListViewItem item in ((ListView)dialog.Controls.Find("lvThumbnails", true)[0]).Items)
				{
					listed += item.Text == "photo.png" ? 1 : 0;
				}
			});
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				mediaEditor.AddMediaFile();
			}
			timer.Dispose();
			root.Cancel();

			Assert.Equal(1, listed);
			// Choosing the photo still gives the section's data a usage of it.
			Assert.Same(photo, data.MediaUsage.File);
		}

		[Fact]
		public void TheMediaLinkOfTheHtmlEditorLinksTheSelectedTextToADocument()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			// OpenEditor puts an HTML editor for the text section, holding the paragraph, on the
			// shared form.
			WysiwygEditorControl editor = ZalmeLin.Tests.HtmlEditor.PageLinkTests.OpenEditor(form, textSection, "<p>Read our terms</p>");

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog) { Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "terms.txt"); });
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				// The command shows the media dialog, the callback chooses the document, and the
				// command wraps the text in a link to it.
				editor.ExecuteCommand(editor.GetCommandManager().Commands["InsertMediaLink"]);
			}
			timer.Dispose();
			root.Cancel();

			// The usages are copied into a list so Assert.Single can check that exactly one was
			// made.
			ArrayList usages = new ArrayList();
			foreach (IMediaUsage each in terms.Usages)
			{
				usages.Add(each);
			}
			IMediaUsage usage = (IMediaUsage)Assert.Single(usages);
			Assert.Equal(textSection.MediaOwnerId, usage.MediaOwnerId);
			// The link carries the usage id in its uni-id-media-usage attribute and points at the
			// file by its name.
			Assert.Contains("uni-id-media-usage=\"" + usage.Id + "\"", editor.BodyHtml);
			Assert.Contains("terms.txt\"", editor.BodyHtml);
			Assert.Contains(">Read our terms</a>", editor.BodyHtml);
		}

		[Fact]
		public void TheImageButtonOfTheHtmlEditorPutsTheChosenImageAtTheCaret()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			WysiwygEditorControl editor = new WysiwygEditorControl();
			form.Controls.Add(editor);
			form.Show();
			editor.HtmlEditorConfiguration = new HtmlEditorConfiguration(textSection);
			editor.BodyHtml = "<p>Our shop</p>";
			Dialogs.WaitForPage(editor);
			// The browser's document is reached through mshtml to place the caret.
			mshtml.IHTMLDocument2 document = (mshtml.IHTMLDocument2)Dialogs.FindBrowser(editor).Document;
			mshtml.IHTMLTxtRange range = ((mshtml.IHTMLBodyElement)document.body).createTextRange();
			// Takes the text of the first paragraph and collapses the range to its end, so select
			// puts the caret right after "Our shop".
			range.moveToElementText((mshtml.IHTMLElement)((mshtml.IHTMLDocument3)document).getElementsByTagName("p").item(0));
			range.collapse(false);
			range.select();

			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog) { Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "photo.png"); });
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				editor.ExecuteCommand(editor.GetCommandManager().Commands["InsertImage"]);
			}
			timer.Dispose();
			root.Cancel();

			// The photo had no usage before, so the loop ends on the one the command made.
			IMediaUsage usage = null;
			foreach (IMediaUsage each in photo.Usages)
			{
				usage = each;
			}
			Assert.Equal(textSection.MediaOwnerId, usage.MediaOwnerId);
			// The image is put at the caret inside the paragraph, with the file's local path as
			// src and the usage id attribute.
			Assert.Equal("<p>Our shop<img src=\"" + photo.LocalPath + "\" uni-id-media-usage=\"" + usage.Id + "\"></p>", editor.BodyHtml);
		}

		[Fact]
		public void FilesTheLogosHtmlUsesStayWhenTheSiteMapIsPickedAndAnotherSectionIsSaved()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			// Opens the pages editor on the website, then a page editor for the Gallery page,
			// found as its child task.
			WebsitePagesEditorTask pages = new WebsitePagesEditorTask();
			pages.Start(root.CreateChildTaskContext(pages, website));
			pages.SelectedWebpage = page;
			pages.EditWebpage();
			WebpageEditorTask pageEditor = (WebpageEditorTask)WebsiteEditingTests.ChildOf(pages, typeof(WebpageEditorTask));
			string added = Path.Combine(MediaLibraryTestFeatures.NewWebsiteFolder(), "b.jpg");
			File.Copy(photo.LocalPath, added);
			// The copied file is added to the library, and the variable then holds the file's path
			// inside the library.
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				// as the Add button of the image dialog does
				added = scope.Files.AddNew(added).LocalPath;
			}
			// Selecting the logo block opens its editor controller, whose HTML editor receives the
			// new image.
			pageEditor.SelectedContentBlock = (ContentBlock)page.Content.FindContentBlockByPatternName("logo");
			ITask logo = WebsiteEditingTests.ChildOf(pageEditor, typeof(LogoContentBlockEditorController));
			WysiwygEditorControl html = (WysiwygEditorControl)Dialogs.FindControl(logo, "htmlEditorControl").Controls.Find("wysiwygEditorControl", true)[0];
			Dialogs.WaitForPage(html);
			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog) { Choose(dialog, MediaClassificationBuilder.UnattachedMediaCategoryName, "b.jpg"); });
			html.ExecuteCommand(html.GetCommandManager().Commands["InsertImage"]);
			timer.Dispose();
			// Activating the pages editor asks whether to save, and Yes saves the logo edit; the
			// page is then edited again, only the text section's title is changed, and that is
			// saved as well.
			Dialogs.Answering(DialogResult.Yes, delegate { pages.Activate(); return true; });
			pages.EditWebpage();
			pageEditor = (WebpageEditorTask)WebsiteEditingTests.ChildOf(pages, typeof(WebpageEditorTask));
			pageEditor.SelectedContentBlock = textSection;
			Dialogs.FindControl(WebsiteEditingTests.ChildOf(pageEditor, typeof(TextContentBlockEditorController)), "ebTitle").Text = "Opening hours";
			Dialogs.Answering(DialogResult.Yes, delegate { pages.Activate(); return true; });
			root.Cancel();

			// After the second save, the logo's shared text still holds the usage attribute, the
			// file still exists and the library's entity file in the website's base folder still
			// names b.jpg.
			Assert.Contains("uni-id-media-usage", (string)website.SharedValues[typeof(LogoContentBlock), "Text"]);
			Assert.True(File.Exists(added));
			Assert.Contains("b.jpg", File.ReadAllText(Path.Combine(website.Files.BaseFolder, ZalmeLin.MediaLibraryManagement.MediaLibrary.MediaLibraryEntityId)));
		}

		[Fact]
		public void ThePreviewShowsTheImagesAndLinksToTheFilesOnThisMachine()
		{
			IMediaUsage inText, link, inSection;
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				// Three usages: the photo inside the text, the document as a link in the text, and
				// the photo in the image section.
				inText = photo.Usages.AddNew(textSection);
				link = terms.Usages.AddNew(textSection);
				inSection = photo.Usages.AddNew(imageSection);
			}
			HtmlEditorControl html = new HtmlEditorControl();
			form.Controls.Add(html);
			form.Show();
			html.HtmlEditorConfiguration = new HtmlEditorConfiguration(textSection);
			// The link's href is only the file name; the preview is expected to point it at the
			// file's local path.
			html.HtmlText = "<p><img src=\"" + photo.LocalPath + "\" uni-id-media-usage=\"" + inText.Id + "\"/><a href=\"terms.txt\" uni-id-media-usage=\"" + link.Id + "\">Terms</a></p>";
			textSection.Text = html.HtmlText;
			// The HTML taken from the control keeps the img src as the photo's local path.
			Assert.Contains("src=\"" + photo.LocalPath + "\"", textSection.Text);
			// The image section shows the photo through its usage id.
			imageSection.ImageId = inSection.Id;

			page.GenerateLocalPreview();
			string preview = File.ReadAllText(FileUtils.FileNameFromUri(page.LocalPreviewUri));
			Assert.Contains("href=\"" + terms.LocalPath + "\"", preview);
			// Splitting on the src string gives one more piece than there are occurrences, so the
			// photo appears exactly twice: once from the text and once from the image section.
			Assert.Equal(2, preview.Split(new string[] { "src=\"" + photo.LocalPath + "\"" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void FilesAreClassedUnderThePagesThatUseThem()
		{
			using (IMediaLibraryEditingScope scope = website.MediaLibrary.CreateEditingScope())
			{
				photo.Usages.AddNew(imageSection);
			}

			// Classify groups the files by the pages whose sections use them, keyed by page id and
			// named after the page, plus the unattached category.
			MediaCategoryCollection categories = website.MediaLibrary.Classification.Classify();

			// Two categories, the Gallery page and the unattached one; once the photo is used, it
			// is no longer listed as unattached.
			Assert.Equal(2, categories.Count);
			Assert.NotNull(categories[page.Id].FindThumbnail(photo));
			Assert.Equal("Gallery", categories[page.Id].Name);
			Assert.NotNull(categories[MediaClassificationBuilder.UnattachedMediaCategoryId].FindThumbnail(terms));
			Assert.Null(categories[MediaClassificationBuilder.UnattachedMediaCategoryId].FindThumbnail(photo));
		}
	}
}
