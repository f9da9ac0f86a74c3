/*
 * Accessor for a website source: it registers the website XML file as its single entry and marks
 * it main, which Initialize requires.
 */
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.DataSource.Implementation
{
	public class UniWebsiteDataSourceAccessor : AbstractDataSourceAccessor
	{
		protected override void Initializing()
		{
			base.Initializing ();

			UnpackedWebsiteFiles websiteFiles = new UnpackedWebsiteFiles(DataSourceOwner.Id);
			

			enties.Add( new XmlDataEntry(WebsiteFiles.WebsiteXmlFileName, websiteFiles.WebsiteFiles.XmlFileName) );
			enties.MainEntryId = WebsiteFiles.WebsiteXmlFileName;
		}
	}
}
