using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.LogicManagement.CreateNewWebsiteWizard;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.TemplateManagement.LayoutControl;
using ZalmeLin.TemplateManagement.TemplateScheme;
using ZalmeLin.TemplateManagement.TemplateSwitching;
using ZalmeLin.Tests.Framework.EditFlow;
using ZalmeLin.Tests.WebsiteManagement;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;

namespace ZalmeLin.Tests.Templates
{
	[Collection("EditFlow")]
	public class TemplateTests
	{
		private static WebsiteTestFeatures features = new WebsiteTestFeatures();

		static TemplateTests()
		{
			features.Initialize();
			// LocationUtils and the staged CoreTemplates, as WebsiteTests sets them up
			RuntimeHelpers.RunClassConstructor(typeof(WebsiteTests).TypeHandle);
			// the folder rights, checked at start as the LogicManagement EntryPoint does
			SecurityUtils.Initialize();
		}

		private static bool Lists(TemplateCollection templates, string name)
		{
			return templates.FindTemplate(name) != null;
		}

		/// <summary>
		/// The shipped template repackaged as "Books Template" (category Books and CDs, main colour
		/// #8b4513, a colour Mono also knows by name, in place of #2c619a).
		/// </summary>
		private static string CreateBooksPackage()
		{
			string source = Path.Combine(Path.GetTempPath(), "zl-template-install");
			FileUtils.EnsureFolderIsClear(source);
			new FastZip().ExtractZip(Path.Combine(LocationUtils.CoreTemplateFolder, "DefaultTemplate.uwt"), source, null);
			string info = Path.Combine(source, "Template.unitemplate");
			File.WriteAllText(info, File.ReadAllText(info)
				.Replace("<TemplateName>Default Template<", "<TemplateName>Books Template<")
				.Replace("<Category>Default<", "<Category>Books and CDs<"));
			string css = Path.Combine(source, "stMain.css");
			File.WriteAllText(css, File.ReadAllText(css).Replace("#2c619a", "#8b4513").Replace("#2C619A", "#8b4513"));
			string package = Path.Combine(Path.GetTempPath(), "BooksTemplate.uwt");
			new FastZip().CreateZip(package, source, true, null);
			return package;
		}

		/// <summary>
		/// The Books package in another template version and schema version, laid in CoreTemplates as
		/// the given file.
		/// </summary>
		private static string CopyBooksPackage(string fileName, string version, string schemaVersion)
		{
			File.Delete(CreateBooksPackage());
			string info = Path.Combine(Path.Combine(Path.GetTempPath(), "zl-template-install"), "Template.unitemplate");
			File.WriteAllText(info, File.ReadAllText(info)
				.Replace("<TemplateVersion>1.0<", "<TemplateVersion>" + version + "<")
				.Replace("<TemplateSchemaVersion>1.3<", "<TemplateSchemaVersion>" + schemaVersion + "<"));
			string file = Path.Combine(LocationUtils.CoreTemplateFolder, fileName);
			new FastZip().CreateZip(file, Path.GetDirectoryName(info), true, null);
			return file;
		}

		/// <summary>
		/// The wizard's gallery lists the installed Default Template in every category; a package given
		/// as the LogicManagement EntryPoint does for -template&lt;file&gt; is installed into CoreTemplates, listed under its
		/// own category after the gallery is read again, and not installed a second time.
		/// </summary>
		[Fact]
		public void GalleryListsShippedTemplateAndInstallsPackage()
		{
			FeatureSet.Initialize(features);
			TemplateManager manager = TemplateManager.GetInstance();
			CreateWebsiteWizardTask wizard = new CreateWebsiteWizardTask();
			wizard.SelectedTemplateCategory = "Art";
			ITemplateDescriptor shipped = wizard.Templates.FindTemplate(TemplateCollection.DefaultTemplateName);
			Assert.NotNull(shipped);
			Assert.Equal(TemplateManager.DefaultCategoryName, shipped.Category);
			// preview.png read from the package, not the white 100x100 drawn when it can't be
			Assert.NotEqual(new System.Drawing.Size(100, 100), shipped.Preview.Size);

			string package = CreateBooksPackage();
			ITemplateFileDescriptor descriptor = manager.GetTemplateFileDescriptorByFullFileName(package);
			Assert.True(manager.ShouldInstallTemplate(descriptor));
			manager.SilentInstallTemplate(descriptor);
			try
			{
				Assert.True(File.Exists(Path.Combine(LocationUtils.CoreTemplateFolder, "BooksTemplate.uwt")));
				manager.RestoreGalleryFromIndexFile();
				wizard.SelectedTemplateCategory = "Books and CDs";
				Assert.True(Lists(wizard.Templates, "Books Template"));
				Assert.True(Lists(wizard.Templates, TemplateCollection.DefaultTemplateName));
				wizard.SelectedTemplateCategory = "Art";
				Assert.False(Lists(wizard.Templates, "Books Template"));
				Assert.False(manager.ShouldInstallTemplate(manager.GetTemplateFileDescriptorByFullFileName(package)));
			}
			finally
			{
				manager.RemoveTemplate(descriptor);
				File.Delete(package);
			}
		}

		/// <summary>
		/// Of two template files in CoreTemplates with one template name, the gallery read again keeps
		/// and lists the later version, whatever the file names, and deletes the older file.
		/// </summary>
		[Fact]
		public void GalleryKeepsLaterOfTwoFilesOfOneTemplate()
		{
			FeatureSet.Initialize(features);
			TemplateManager manager = TemplateManager.GetInstance();
			string later = CopyBooksPackage("ABooksTemplate.uwt", "2.0", "1.3");
			string older = CopyBooksPackage("BooksTemplate.uwt", "1.0", "1.3");
			try
			{
				manager.RestoreGalleryFromIndexFile(true);
				Assert.True(File.Exists(later));
				Assert.False(File.Exists(older));
				Assert.Equal("2.0", manager.Templates.FindTemplate("Books Template").TemplateVersion);
			}
			finally
			{
				File.Delete(later);
				File.Delete(older);
				manager.RestoreGalleryFromIndexFile(true);
			}
		}

		/// <summary>
		/// A template file in CoreTemplates that the gallery's index holds as not valid (its schema
		/// version past the bounds), replaced in place by a valid one, is kept and listed on the next read.
		/// </summary>
		[Fact]
		public void ReplacedInvalidTemplateFileIsKeptAndListed()
		{
			FeatureSet.Initialize(features);
			TemplateManager manager = TemplateManager.GetInstance();
			string file = CopyBooksPackage("BooksTemplate.uwt", "1.0", "9.0");
			try
			{
				manager.RestoreGalleryFromIndexFile(true);
				Assert.False(Lists(manager.Templates, "Books Template"));
				CopyBooksPackage("BooksTemplate.uwt", "1.0", "1.3");
				manager.RestoreGalleryFromIndexFile();
				Assert.True(File.Exists(file));
				Assert.True(Lists(manager.Templates, "Books Template"));
			}
			finally
			{
				File.Delete(file);
				manager.RestoreGalleryFromIndexFile(true);
			}
		}

		/// <summary>
		/// A template extracted for a new site has the shared patterns and builds a page from its
		/// description and the base one; a colour scheme shifts the colours of the generated CSS (the
		/// same each time it is applied), a site's saved template information keeps the shift on a fresh
		/// extract, and the Normal scheme brings the template's CSS back.
		/// </summary>
		[Fact]
		public void ExtractedTemplateBuildsPagesAndAppliesColourScheme()
		{
			FeatureSet.Initialize(features);
			ITemplateDescriptor descriptor = TemplateManager.GetInstance().Templates.Default;
			ITemplate template = TemplateManager.GetInstance().Extract(descriptor);
			ITemplate reopened = null;
			try
			{
				Assert.NotNull(template.WebpagePatterns["page-about"]);
				Assert.NotNull(template.ContentBlockPatterns["text-section"]);
				IWebpage page = template.WebpageFactory.CreateWebpage("page-about");
				Assert.NotNull(page.Content.FindContentBlockById("content"));
				Assert.NotNull(page.Content.FindContentBlockByPatternName("text-section"));

				string original = template.StyleScheme.GenerateCss();
				Assert.Contains("#2c619a", original.ToLower());
				template.ColourSchema.CurrentSchemaName = ColourSchemaNames.Christmas;
				template.ApplyColorScheme();
				string shifted = template.StyleScheme.GenerateCss();
				Assert.DoesNotContain("#2c619a", shifted.ToLower());
				Assert.Contains("760px", shifted);
				template.ApplyColorScheme();
				Assert.Equal(shifted, template.StyleScheme.GenerateCss());

				reopened = TemplateManager.GetInstance().Extract(descriptor);
				reopened.ApplyTemplateInfo(template.CreateTemplateInformation());
				Assert.DoesNotContain("#2c619a", reopened.StyleScheme.GenerateCss().ToLower());

				template.ColourSchema.CurrentSchemaName = ColourSchemaNames.Normal;
				template.ApplyColorScheme();
				Assert.Equal(original, template.StyleScheme.GenerateCss());
			}
			finally
			{
				template.Dispose();
				if (reopened != null)
				{
					reopened.Dispose();
				}
			}
		}

		/// <summary>
		/// A site switched to another installed template (as ChangeWebsiteTemplateTask commits) keeps
		/// its page with the section written on it, records the new template and previews with the
		/// new template's styles.
		/// </summary>
		[Fact]
		public void SwitchedSiteKeepsItsSectionsAndTakesNewTemplateStyles()
		{
			FeatureSet.Initialize(features);
			TemplateManager manager = TemplateManager.GetInstance();
			ITemplateFileDescriptor books = manager.GetTemplateFileDescriptorByFullFileName(CreateBooksPackage());
			manager.SilentInstallTemplate(books);
			manager.RestoreGalleryFromIndexFile();
			Website website = CreateSite("Switch Shop");
			try
			{
				Webpage page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
				page.Name = "Our Goods";
				website.RootPage.Children.Add(page);
				TextContentBlock text = (TextContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("text-section");
				text.Text = "<p>Handmade goods since 1990</p>";
				((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children.Add(text);

				new TemplateSwitcher().Switch(website, manager.Templates["Books Template"]);

				Assert.Equal("Books Template", website.Template.TemplateName);
				Assert.Equal("Books Template", website.TemplateInformation.TemplateName);
				bool kept = false;
				foreach (ContentBlock block in ((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children)
				{
					kept |= block is TextContentBlock && ((TextContentBlock)block).Text == "<p>Handmade goods since 1990</p>";
				}
				Assert.True(kept);
				string styles = Path.Combine(Path.Combine(website.Files.PreviewFolder, "styles"), "styles.css");
				Assert.Contains("#8b4513", File.ReadAllText(styles).ToLower());
			}
			finally
			{
				CloseSite(website);
				manager.RemoveTemplate(books);
			}
		}

		/// <summary>
		/// The online gallery, opened as Change Template opens it, can't be loaded here (no internet):
		/// No to its "Try again?" closes it and the active task goes on.
		/// </summary>
		[Fact]
		public void OnlineGalleryNotLoadedClosesOnNo()
		{
			FeatureSet.Initialize(features);
			RootTask root = TaskFlowTests.StartRootTask();
			Dialogs.Answering(DialogResult.No, delegate { TemplateManager.GetInstance().ViewOnlineGallery(); return true; });
			Assert.True(root.IsActive);
			root.Cancel();
		}

		/// <summary>
		/// A page's HTML for publishing and for a draft (page_static.xslt, which includes the page
		/// frame) holds the page's section and its style sheet link.
		/// </summary>
		[Fact]
		public void PageHtmlIsGeneratedForPublishAndDraft()
		{
			FeatureSet.Initialize(features);
			Website website = CreateSite("Draft Shop");
			try
			{
				Webpage page = (Webpage)website.Template.WebpageFactory.CreateWebpage("page");
				page.Name = "News";
				website.RootPage.Children.Add(page);
				TextContentBlock text = (TextContentBlock)website.Template.ContentBlockFactory.CreateContentBlock("text-section");
				text.Text = "<p>Open on Sundays</p>";
				((ContentBlockContainer)page.Content.FindContentBlockById("content")).Children.Add(text);

				foreach (GenerationTypes type in new GenerationTypes[] { GenerationTypes.PublishStaticPage, GenerationTypes.Draft })
				{
					string html = page.TransformContent(type);
					Assert.Contains("<p>Open on Sundays</p>", html);
					Assert.Contains("styles/styles.css", html);
				}
			}
			finally
			{
				CloseSite(website);
			}
		}

		/// <summary>
		/// A new site in the program's unpacked website folder, emptied first as after a closed site.
		/// </summary>
		private static Website CreateSite(string name)
		{
			ClearSite();
			Website website = WebsiteManager.Instance.CreateUnpackedWebsite(name, TemplateManager.GetInstance().Templates.Default, "Art");
			WebsiteManager.Instance.SetActiveWebsite(website);
			return website;
		}

		private static void CloseSite(Website website)
		{
			WebsiteManager.Instance.SetActiveWebsite(null);
			website.Close();
			ClearSite();
		}

		private static void ClearSite()
		{
			string folder = new WebsiteFiles().BaseFolder;
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
		}

		private class DropTarget : LayoutControl
		{
			public void Drop(LayoutItem item, Point point)
			{
				Point screen = PointToScreen(point);
				OnDragDrop(new DragEventArgs(new DataObject(item), 0, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy));
			}
		}

		private static string Describe(string operation, ExItemEventArgs e)
		{
			return operation + " " + ((ContentBlock)((ILayoutItemDescription)e.Item).Owner).PatternName
				+ " in " + ((ContentBlock)((ILayoutItemDescription)e.ParentItem).Owner).Id + " at " + e.InsetedIndex;
		}

		/// <summary>
		/// The page layout builder: a section dropped from the list is placed in the container under
		/// the pointer, a placed section dragged to the top of its container moves there, and one
		/// dropped on the trash is taken out; each change is reported for the page (the remove and
		/// insert of a move between BeginMoveItem and EndMoveItem).
		/// </summary>
		[Fact]
		public void LayoutControlPlacesMovesAndRemovesSections()
		{
			FeatureSet.Initialize(features);
			ITemplate template = TemplateManager.GetInstance().Extract(TemplateManager.GetInstance().Templates.Default);
			try
			{
				IWebpage page = template.WebpageFactory.CreateWebpage("page-about");
				ContentBlock content = (ContentBlock)page.Content.FindContentBlockById("content");
				ContentBlock text = (ContentBlock)template.ContentBlockFactory.CreateContentBlock("text-section");
				LayoutItem item = template.CreateLayoutBuilder().BuildItem(text.LayoutItemDescription);
				using (DropTarget control = new DropTarget())
				{
					ArrayList events = new ArrayList();
					control.InsertItem += delegate(object sender, ExItemEventArgs e) { events.Add(Describe("insert", e)); };
					control.RemoveItem += delegate(object sender, ExItemEventArgs e) { events.Add(Describe("remove", e)); };
					control.BeginMoveItem += delegate { events.Add("begin"); };
					control.EndMoveItem += delegate { events.Add("end"); };
					control.Size = new Size(400, 600);
					control.CreateControl();
					control.EditMode = LayoutEditMode.Structure;
					control.Root = ((RootContentBlockContainer)page.Content).CreateLayout();
					LayoutItemContainer zone = (LayoutItemContainer)control.Root.FindLayoutItemByDescription(content.LayoutItemDescription);
					int count = zone.Children.Count;

					Rectangle bounds = zone.BoundsInRootCoordinates;
					control.Drop(item, new Point(bounds.X + bounds.Width / 2, bounds.Bottom - 2));
					Assert.Same(zone, item.Parent);
					Assert.Equal(count, item.Index);
					Assert.Equal(new string[] { "insert text-section in content at " + count }, events.ToArray(typeof(string)));

					events.Clear();
					bounds = zone.BoundsInRootCoordinates;
					control.Drop(item, new Point(bounds.X + bounds.Width / 2, bounds.Y + 2));
					Assert.Equal(0, item.Index);
					Assert.Equal(new string[] { "begin", "remove text-section in content at " + count, "insert text-section in content at 0", "end" },
						events.ToArray(typeof(string)));

					events.Clear();
					item.Remove();
					Assert.Equal(new string[] { "remove text-section in content at 0" }, events.ToArray(typeof(string)));
				}
			}
			finally
			{
				template.Dispose();
			}
		}

		/// <summary>
		/// A custom hue set on the colour scheme shifts the template's CSS, and a site's saved template
		/// information brings the same scheme, adjustment and CSS to a fresh extract, where the Normal
		/// scheme brings back the template's colours.
		/// </summary>
		[Fact]
		public void CustomHueIsKeptInTemplateInformation()
		{
			FeatureSet.Initialize(features);
			ITemplateDescriptor descriptor = TemplateManager.GetInstance().Templates.Default;
			ITemplate template = TemplateManager.GetInstance().Extract(descriptor);
			ITemplate reopened = TemplateManager.GetInstance().Extract(descriptor);
			try
			{
				string original = template.StyleScheme.GenerateCss();
				template.ColourSchema.CurrentSchemaName = ColourSchemaNames.Custom;
				template.ColourSchema.SetCustomAdjustment(120);
				template.ApplyColorScheme();
				string custom = template.StyleScheme.GenerateCss();
				Assert.NotEqual(original, custom);

				reopened.ApplyTemplateInfo(template.CreateTemplateInformation());
				Assert.Equal(ColourSchemaNames.Custom, reopened.ColourSchema.CurrentSchemaName);
				Assert.Equal(120, reopened.ColourSchema.GetAdjustment(ColourSchemaNames.Custom));
				string kept = reopened.StyleScheme.GenerateCss();
				foreach (System.Text.RegularExpressions.Match colour in System.Text.RegularExpressions.Regex.Matches(custom, "#[0-9a-f]{6}"))
				{
					Assert.True(kept.Contains(colour.Value), colour.Value);
				}
				// another scheme on the reopened site starts from the template's colours, not the custom ones
				reopened.ColourSchema.CurrentSchemaName = ColourSchemaNames.Normal;
				reopened.ApplyColorScheme();
				Assert.Contains("#2c619a", reopened.StyleScheme.GenerateCss().ToLower());
			}
			finally
			{
				template.Dispose();
				reopened.Dispose();
			}
		}

		/// <summary>
		/// Customised styles (the body font size, set as the styles task sets it) stay through a colour
		/// scheme applied after them, reach the site's styles.css and are kept through the site's
		/// template information.
		/// </summary>
		[Fact]
		public void EditedStyleReachesSiteStylesAndIsKept()
		{
			FeatureSet.Initialize(features);
			ITemplateDescriptor descriptor = TemplateManager.GetInstance().Templates.Default;
			ITemplate template = TemplateManager.GetInstance().Extract(descriptor);
			ITemplate reopened = TemplateManager.GetInstance().Extract(descriptor);
			try
			{
				ICssAttribute size = ((Scheme2)template.StyleScheme).Css.Rules["body"].Style.Attributes["font-size"];
				size.Value = size.ConvertFrom("16px");
				template.ApplyStyleChanges();
				// the colour scheme task commits after the styles task
				template.ColourSchema.CurrentSchemaName = ColourSchemaNames.Sales;
				template.ApplyColorScheme();
				string folder = Path.Combine(Path.GetTempPath(), "zl-template-styles");
				FileUtils.EnsureFolderIsClear(folder);
				template.CreateCopyTemplateFilesOperation(folder).Execute();
				string styles = File.ReadAllText(Path.Combine(Path.Combine(folder, "styles"), "styles.css"));
				Assert.Contains("16px", styles);
				Assert.DoesNotContain("12px", styles);

				reopened.ApplyTemplateInfo(template.CreateTemplateInformation());
				Assert.Equal("16px", ((Scheme2)reopened.StyleScheme).Css.Rules["body"].Style.Attributes["font-size"].Value.ToString().Replace(" ", ""));
			}
			finally
			{
				template.Dispose();
				reopened.Dispose();
			}
		}

		/// <summary>
		/// A value holding a colon (a url with its scheme) is kept whole, and the rule's later
		/// properties are still read.
		/// </summary>
		[Fact]
		public void CssParseKeepsValueWithColon()
		{
			Css css = new Css();
			css.Parse(".banner\n{\n\tbackground-image:url(http://www.example.com/img/top.png);\n\tcolor:#123456;\n}");
			string text = css.CssText.ToLower();
			Assert.Contains("url(http://www.example.com/img/top.png)", text);
			Assert.Contains("#123456", text);
		}

		/// <summary>
		/// An empty declaration (two semicolons in a row, or a property with no value) is passed over,
		/// and the rule's later properties are still read.
		/// </summary>
		[Fact]
		public void CssParseReadsPropertiesAfterEmptyDeclaration()
		{
			Css css = new Css();
			css.Parse(".menu\n{\n\tcolor:#123456;;\n\tfont-size:12px;\n\tmargin:;\n\twidth:50%;\n}");
			string text = css.CssText.ToLower();
			Assert.Contains("#123456", text);
			Assert.Contains("12px", text);
			Assert.Contains("50%", text);
		}

		/// <summary>
		/// Lengths with decimals in pixels and percent are kept.
		/// </summary>
		[Fact]
		public void CssParseKeepsDecimalPixelAndPercentLengths()
		{
			Css css = new Css();
			css.Parse(".box\n{\n\tfont-size:10.5px;\n\twidth:33.3%;\n}");
			string text = css.CssText.ToLower();
			Assert.Contains("10.5px", text);
			Assert.Contains("33.3%", text);
		}
	}
}
