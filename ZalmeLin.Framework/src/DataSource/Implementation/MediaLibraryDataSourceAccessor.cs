/*
 * Accessor for a media library source: it registers the images XML file as its single entry and
 * marks it main, which Initialize requires.
 */
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.DataSource.Implementation
{
	public class MediaLibraryDataSourceAccessor : AbstractDataSourceAccessor
	{
		protected override void Initializing()
		{
			base.Initializing ();

			AttachedImagesFiles attachedImagesFiles = new AttachedImagesFiles(DataSourceOwner.Id);

			enties.Add( new XmlDataEntry(AttachedImagesFiles.ImagesXmlFileName, attachedImagesFiles.XmlFileName) );
			enties.MainEntryId = AttachedImagesFiles.ImagesXmlFileName;
		}
	}
}
