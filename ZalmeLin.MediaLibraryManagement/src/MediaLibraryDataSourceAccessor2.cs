/*
 * Registers the library's single XML data entry, stored as MediaLibrary.xml under a folder named
 * after the data source owner's id, and makes it the main entry.
 */
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.Features;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaLibraryDataSourceAccessor2 : AbstractDataSourceAccessor
	{
		protected override void Initializing()
		{
			base.Initializing();
			enties.Add(new XmlDataEntry(MediaLibrary.MediaLibraryEntityId, Path.Combine(DataSourceOwner.Id, MediaLibrary.MediaLibraryEntityId)));
			enties.MainEntryId = MediaLibrary.MediaLibraryEntityId;
		}
	}
}
