/*
 * Checks that the add-page dialog, told to copy an existing page, inserts the copy under the root
 * page with a new id, a numbered name and the same sections as the source. The source page first
 * gets an extra text section, so the compared section lists hold more than the pattern's defaults.
 * A timer callback answers the modal dialog. Sections reduces a container to its ordered pattern
 * names for the comparison.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.TemplateManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.AddWebPage;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.Tests.WebsiteManagement
{
	/// <summary>
	/// "Add Page" as a copy of an existing page, through the add-page dialog of the pages editor.
	/// </summary>
	[Collection("EditFlow")]
	public class AddPageAsCopyTests : EditedWebsiteTests
	{
		[Fact]
		public void CopyChosenInTheDialogIsAddedUnderTheParentWithTheSectionsOfThePage()
		{
			Webpage about = website.GetPageByPatternName("page-about");
			ContentBlockContainer aboutContent = (ContentBlockContainer)about.Content.FindContentBlockById("content");
			aboutContent.Children.Add(website.Template.ContentBlockFactory.CreateContentBlock("text-section"));
			WebsitePagesEditorTask editor = new WebsitePagesEditorTask();
			Assert.True(editor.Start(root.CreateChildTaskContext(editor, website)));
			AddWebpageTask task = new AddWebpageTask();
			Assert.True(task.CanStart((Webpage)website.RootPage));

			// The callback runs while StartModal below blocks. The timer is disposed once
			// StartModal returns, so it stops answering dialogs.
			Timer timer = Dialogs.AnswerDialog(delegate(Form dialog)
			{
				((RadioButton)dialog.Controls.Find("rbNewPageAsCopy", true)[0]).PerformClick();
				task.SelectedWebpageToCopy = about;
			});
			task.StartModal(editor.CreateChildTaskContext(task, null));
			timer.Dispose();

			Assert.Equal(CreateType.Copy, task.PageCreateType);
			Assert.True(((IList)task.WebsitePagesToCopy).Contains(about));

			// The copy is expected as the root page's first child, named after the source with the
			// suffix 1: About Us becomes About Us 1.
			Webpage copy = (Webpage)website.RootPage.Children[0];
			Assert.Same(copy, task.AddedWebpage);
			Assert.Equal("About Us 1", copy.Name);
			Assert.NotEqual(about.Id, copy.Id);
			ContentBlockContainer copyContent = (ContentBlockContainer)copy.Content.FindContentBlockById("content");
			Assert.Equal(Sections(aboutContent), Sections(copyContent));
			foreach (ContentBlock section in copyContent.Children)
			{
				// Each copied section must point back to the copy, not to the source page it was
				// taken from.
				Assert.Same(copy, section.Webpage);
			}
		}

		private static ArrayList Sections(ContentBlockContainer content)
		{
			ArrayList names = new ArrayList();
			foreach (ContentBlock section in content.Children)
			{
				names.Add(section.PatternName);
			}
			return names;
		}
	}
}
