/*
 * Checks that the shipped template's sections and shop pages produce HTML when a page preview is
 * generated. This class builds its own website in the constructor and removes it in Dispose. It
 * starts a root task only in the one test that opens editors. PreviewHtml generates a page's local
 * preview and reads back the file it was written to. The tests look in that text for markers: each
 * section kind's name, and the category's and product's names in h2 headings.
 */
using System;
using System.IO;
using Xunit;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement;
using ZalmeLin.TemplateManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;
using ZalmeLin.WebsiteManagement.WebpageEditor;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.Tests.WebsiteManagement
{
	/// <summary>
	/// The sections and shop pages of the shipped template, put on pages and generated as the page preview does.
	/// </summary>
	[Collection("EditFlow")]
	public class SectionEditorTests : IDisposable
	{
		private Website website;

		public SectionEditorTests()
		{
			WebsiteTests.UseWebsiteFeatures();
			website = WebsiteManager.Instance.CreateUnpackedWebsite("Test Shop", TemplateManager.GetInstance().Templates.Default, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
		}

		public void Dispose()
		{
			// The active website is cleared before it is closed, and the temp folder is reset so
			// the next test starts from a fresh unpacked website.
			WebsiteManager.Instance.SetActiveWebsite(null);
			website.Close();
			LocationUtils.ReInitializeTempFolder(true);
		}

		private static string PreviewHtml(Webpage page)
		{
			page.GenerateLocalPreview();
			return File.ReadAllText(FileUtils.FileNameFromUri(page.LocalPreviewUri));
		}

		[Fact]
		public void EachSectionOfTheAddSectionListIsGeneratedOnAPage()
		{
			string[] kinds = new string[] { "news", "search", "banner-products-featured", "banner-special-offers",
				"categories", "categories-list", "category-info", "product-list", "product-list-featured", "product-list-special-offers", "brands-list" };
			foreach (string kind in kinds)
			{
				Webpage page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
				page.Name = "Page " + kind;
				website.RootPage.Children.Add(page);
				ContentBlock block = (ContentBlock)website.Template.ContentBlockFactory.CreateContentBlock(kind);
				// The kind is passed as the assertion message, so a failure names the section that
				// cannot be added or removed.
				Assert.True(block.Pattern.AllowAddRemove, kind);
				((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children.Add(block);

				// The kind is matched with its closing quote, so product-list does not match
				// inside product-list-featured.
				Assert.Contains(kind + "\"", PreviewHtml(page));
			}
		}

		[Fact]
		public void AddedShopPagesShowTheCategoryAndTheProductTheyAreGiven()
		{
			Category category = new Category();
			category.Insert();
			category.Name = "Garden Tools";
			category.ParentId = Int32.MinValue;
			category.Save(true);
			Product product = new Product();
			product.Insert();
			product.StockItemId = "GT-1";
			product.Name = "Rake";
			product.CategoryId = category.Id;
			product.Price = 3;
			product.Save(true);

			// No category page exists before the two shop pages are added, so the lookup after
			// them finds the one added here.
			Assert.Null(website.GetCategoryPage());
			website.RootPage.Children.Add(website.Template.WebpageFactory.CreateWebpage(Website.CategoryPagePatternName));
			website.RootPage.Children.Add(website.Template.WebpageFactory.CreateWebpage(Website.DetailsPagePatternName));
			CategoryWebpage categoryPage = website.GetCategoryPage();
			categoryPage.CurrentCategoryId = category.Id;
			categoryPage.ForceContentChanged();
			Assert.Contains("<h2>Garden Tools</h2>", PreviewHtml(categoryPage));

			ProductDetailsWebpage productPage = website.GetDetailedProductPage();
			productPage.CurrentProductId = product.Id;
			productPage.ForceContentChanged();
			Assert.Contains("<h2>Rake</h2>", PreviewHtml(productPage));
		}

		[Fact]
		public void ProductListSectionSavedInTableViewOpensWithShortDescriptionDisabled()
		{
			Webpage page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
			website.RootPage.Children.Add(page);
			ProductListContentBlock list = (ProductListContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("product-list");
			list.ViewType = ProductListViewType.Table;
			((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children.Add(list);
			// This class has no shared root task, so this test starts one. The finally cancels it
			// even when an assertion fails.
			RootTask root = ZalmeLin.Tests.Framework.EditFlow.TaskFlowTests.StartRootTask();
			try
			{
				WebsitePagesEditorTask pages = new WebsitePagesEditorTask();
				Assert.True(pages.Start(root.CreateChildTaskContext(pages, website)));
				pages.SelectedWebpage = page;
				pages.EditWebpage();
				WebpageEditorTask pageEditor = (WebpageEditorTask)WebsiteEditingTests.ChildOf(pages, typeof(WebpageEditorTask));
				pageEditor.SelectedContentBlock = list;

				// The section's editor is found under the page editor by the base type
				// ContentBlockEditorTask, and its short-description check box must be disabled.
				Assert.False(Dialogs.FindControl(WebsiteEditingTests.ChildOf(pageEditor, typeof(ContentBlockEditorTask)), "cbxShowShortDescription").Enabled);
			}
			finally
			{
				root.Cancel();
			}
		}
	}
}
