using System;
using System.IO;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.LogicManagement.CreateNewWebsiteWizard;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.TemplateScheme;
using ZalmeLin.Tests.WebsiteManagement;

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
			// the folder rights, checked at start as 005 EntryPoint does
			SecurityUtils.Initialize();
		}

		private static bool Lists(TemplateCollection templates, string name)
		{
			return templates.FindTemplate(name) != null;
		}

		/// <summary>
		/// The wizard's gallery lists the installed Default Template in every category; a package given
		/// as 005 EntryPoint does for -template&lt;file&gt; is installed into CoreTemplates, listed under its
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

			string source = Path.Combine(Path.GetTempPath(), "zl-template-install");
			FileUtils.EnsureFolderIsClear(source);
			new FastZip().ExtractZip(Path.Combine(LocationUtils.CoreTemplateFolder, "DefaultTemplate.uwt"), source, null);
			string info = Path.Combine(source, "Template.unitemplate");
			File.WriteAllText(info, File.ReadAllText(info)
				.Replace("<TemplateName>Default Template<", "<TemplateName>Books Template<")
				.Replace("<Category>Default<", "<Category>Books and CDs<"));
			string package = Path.Combine(Path.GetTempPath(), "BooksTemplate.uwt");
			new FastZip().CreateZip(package, source, true, null);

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
	}
}
