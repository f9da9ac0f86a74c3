/*
 * Collects every page by traversing from the root page with this object as the handler. It then
 * writes each page's publish-time content under its relative URI, followed by robots.txt and, if
 * present, the media library folder. Page progress is counted against pages plus one, which leaves
 * the last share for the work after the loop.
 */
using System.Collections;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement;

namespace ZalmeLin.Integration.Operations
{
	/// <summary>
	/// Writes every page of the website, generated for publishing, its robots.txt and its media
	/// files into the publish folder.
	/// </summary>
	public class PreparingWebsitePagesOperation : AbstractUploadOperation, IWebpageHandler
	{
		private ArrayList pages = new ArrayList();

		public PreparingWebsitePagesOperation(IUploadOperationManager manager, string title, string message, double weight)
			: base(manager, title, message, weight)
		{
		}

		protected override void PerformOperation()
		{
			Website website = (Website)PropertyBag["Website"];
			// Handle only appends, so without clearing, a second run would write each page twice.
			pages.Clear();
			website.RootPage.Traverse(this);
			// Stop is checked between pages only; a stopped run still writes robots.txt and the
			// media folder below.
			for (int i = 0; i < pages.Count && !IsStopped; i++)
			{
				Webpage page = (Webpage)pages[i];
				FileUtils.WriteTextFile(Path.Combine(OutputFolder, page.RelativeUri), page.TransformContent(GenerationTypes.PublishStaticPage));
				// With 4 pages the last page reports 4 of 5; the closing call below reports 1.0.
				NotifyProgress(page.Name, i + 1, pages.Count + 1);
			}
			FileUtils.WriteTextFile(Path.Combine(OutputFolder, "robots.txt"), website.GenerateRobotsTxt());
			string mediaFolder = website.MediaLibrary.Location.FilesPath;
			if (Directory.Exists(mediaFolder))
			{
				FileUtils.CopyDirectory(Path.Combine(OutputFolder, Website.MediaFolderName), mediaFolder);
			}
			NotifyProgress(DisplayName, 1.0);
		}

		public bool Handle(IWebpage page)
		{
			pages.Add(page);
			return true;
		}
	}
}
