/*
 * Drives the image-with-caption section editor through the real task chain. A new page holding one
 * such section is added under the root, and the pages editor is started and asked to edit it.
 * Selecting the section in the page editor then starts the section's editor as a child task. The
 * test types a caption and picks centred alignment in every part of that editor's window. It then
 * activates the pages editor, answering Yes to the save prompt. It expects both editors ended, the
 * alignment on the block and the caption written into the saved Website.xml.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.TemplateManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageWithCaptionSection;
using ZalmeLin.WebsiteManagement.WebpageEditor;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.Tests.WebsiteManagement
{
	/// <summary>
	/// The image-with-caption section's editor, opened and closed from the page editor.
	/// </summary>
	[Collection("EditFlow")]
	public class ImageWithCaptionTests : EditedWebsiteTests
	{
		[Fact]
		public void CaptionEditedInThePageEditorIsSavedWhenTheSiteMapIsPicked()
		{
			Webpage goods = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
			website.RootPage.Children.Add(goods);
			ImageContentBlock image = (ImageContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("image-with-caption");
			((ContentBlockContainer)goods.Content.FindContentBlockById("content")).Children.Add(image);
			WebsitePagesEditorTask pages = new WebsitePagesEditorTask();
			Assert.True(pages.Start(root.CreateChildTaskContext(pages, website)));
			pages.SelectedWebpage = goods;
			pages.EditWebpage();
			WebpageEditorTask pageEditor = (WebpageEditorTask)ChildOf(pages, typeof(WebpageEditorTask));

			pageEditor.SelectedContentBlock = image;
			ImageWithCaptionEditorController section = (ImageWithCaptionEditorController)ChildOf(pageEditor, typeof(ImageWithCaptionEditorController));
			foreach (object item in section.TaskUi.Parts)
			{
				// Parts may hold a control directly or a dictionary entry whose value is the
				// control, so both shapes are unwrapped before searching.
				Control part = (Control)(item is System.Collections.DictionaryEntry ? ((System.Collections.DictionaryEntry)item).Value : item);
				foreach (Control box in part.Controls.Find("ebTitle", true))
				{
					box.Text = "Our shop";
				}
				foreach (UIRadioButton center in part.Controls.Find("rbCenter", true))
				{
					center.Checked = true;
				}
			}
			// Back to the site map, answering Yes when the page editor asks to save the page.
			Dialogs.Answering(DialogResult.Yes, delegate { pages.Activate(); return true; });

			Assert.False(section.IsAlive);
			Assert.False(pageEditor.IsAlive);
			Assert.Equal(ImageWithCaptionAlign.Center, image.ImageAlign);
			// The caption is looked for in the Website.xml file on disk, which shows the Yes
			// answer led to a save and not only to a change of the block.
			Assert.Contains("Our shop", File.ReadAllText(Path.Combine(Path.Combine(LocationUtils.UnpackedWebsiteFiles.BaseFolder, "Website"), "Website.xml")));
		}

		private static ITask ChildOf(Task parent, Type type)
		{
			foreach (ITask task in parent.Children)
			{
				if (type.IsInstanceOfType(task))
				{
					return task;
				}
			}
			// Throwing rather than returning null makes an editor that is not running fail the
			// test at the lookup, naming the type.
			throw new InvalidOperationException(type.Name + " is not running");
		}
	}
}
